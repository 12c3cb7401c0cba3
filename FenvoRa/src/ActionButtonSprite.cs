/*
 * Gives a press-and-release shrink effect to a separate target Transform, such as a sprite, by
 * tweening its localScale with DOTween. The pressed size is derived from power in Awake, and both
 * pointer handlers go through ScaleEffect.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ActionButtonSprite : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public Transform targetTransform = null;

    // 初期サイズ
    protected Vector3 minSize;

    // 元サイズ
    protected Vector3 originSize;

    // 縮小率
    [Range(0, 1)]
    public float power = 0;

    // 縦方向には動かさない
    public bool isVertical = false;

    // 横方向には動かさない
    public bool isHorizontal = false;

    void Awake()
	{
		// targetTransform must be assigned before Awake. For example, scale 2 with power 0.1 gives
		// a pressed scale of 1.8.
		minSize = targetTransform.localScale - (targetTransform.localScale * power);
		originSize = targetTransform.localScale;
	}

    // 押し込んだ時 オーバーライドして使います
    public virtual void OnPointerDown(PointerEventData pointerInfo)
	{
		ScaleEffect(false);
	}

    // 離した時 オーバーライドして使います
    public virtual void OnPointerUp(PointerEventData pointerInfo)
	{
		ScaleEffect(true);
	}

    // 拡縮アニメーション
    protected void ScaleEffect(bool isRelease = false)
	{
        if (isRelease)
        {
            // The release always takes a fixed 0.25 s with DOTween's default ease. Only the press
            // specifies its own ease.
            targetTransform.DOScale(originSize, 0.25f);
            return;
        }

        // 押し込んだ時は Ease.OutQuart なアニメーションを行う
        targetTransform.DOScale(minSize, 0.25f).SetEase(Ease.OutQuart);
    }
}
