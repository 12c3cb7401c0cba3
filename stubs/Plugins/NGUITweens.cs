// Stand-in for NGUI's tweens TweenAlpha and TweenPosition (NGUI is not here): they run plainly over frames in Update.
using UnityEngine;
using UnityEngine.UI;

// Shared playback of the two tweens: factor runs 0→1 forward (1→0 reversed) over duration, unscaled time as NGUI's default.
public abstract class UITweener : MonoBehaviour
{
    public float duration = 1f;

    private float factor;
    private bool forward = true;
    private bool playing;

    public void PlayForward()
    {
        Play(true);
    }

    private void Play(bool forward)
    {
        this.forward = forward;
        playing = true;
        enabled = true;
    }

    public void ResetToBeginning()
    {
        factor = forward ? 0f : 1f;
        Sample(factor);
    }

    protected virtual void Update()
    {
        if (!playing) return;
        float step = duration > 0f ? Time.unscaledDeltaTime / duration : 1f;
        // Linear and played once only; NGUI's animation curve, delay and Loop/PingPong styles are
        // not applied here.
        factor = Mathf.Clamp01(factor + (forward ? step : -step));
        Sample(factor);
        if ((forward && factor >= 1f) || (!forward && factor <= 0f))
        {
            playing = false;
            enabled = false;
        }
    }

    protected abstract void Sample(float t);
}

public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    protected override void Sample(float t)
    {
        float alpha = Mathf.Lerp(from, to, t);
        CanvasGroup group = GetComponent<CanvasGroup>();
        if (group != null)
        {
            group.alpha = alpha;
            return;
        }
        Graphic graphic = GetComponent<Graphic>();
        if (graphic != null)
        {
            Color c = graphic.color;
            c.a = alpha;
            graphic.color = c;
            return;
        }
        SpriteRenderer sprite = GetComponent<SpriteRenderer>();
        if (sprite != null)
        {
            Color c = sprite.color;
            c.a = alpha;
            sprite.color = c;
        }
    }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;

    protected override void Sample(float t)
    {
        transform.localPosition = Vector3.Lerp(from, to, t);
    }
}
