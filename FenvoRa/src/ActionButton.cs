/*
 * Shrinks a UI element while it is pressed and springs it back when released, using DOTween. Awake
 * captures the resting scale (and, when a RectTransform is assigned, its sizeDelta) and derives
 * the pressed size from power. The pointer handlers both route to ScaleEffect, which first cancels
 * any running tween and then animates toward either the pressed or the resting size. With
 * isVertical or isHorizontal set, the RectTransform's sizeDelta is animated on one axis instead of
 * the transform's localScale.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ActionButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    public bool targetTransform;

    public RectTransform rectTransform = null;

    // 初期サイズ
    protected Vector3 minSize;

    // 元サイズ
    protected Vector3 originSize;

    // sizeDelta for the vertical and horizontal modes
    protected Vector2 minSizeDelta;
    protected Vector2 originSizeDelta;

    // 縮小率
    [Range(0, 1)]
    public float power = 0;

    // 縦方向には動かさない
    public bool isVertical = false;

    // 横方向には動かさない
    public bool isHorizontal = false;

    [SerializeField] DG.Tweening.Ease _releaseEase = DG.Tweening.Ease.Linear;
    [SerializeField] float _releaseEaseTime = default;
    [SerializeField] DG.Tweening.Ease _downEase = DG.Tweening.Ease.Linear;
    [SerializeField] float _downEaseTime = default;

    void Awake()
	{
		// power scales the size down linearly. For example, localScale (1,1,1) with power 0.2
		// gives minSize (0.8,0.8,0.8). The resting size is read here once, so later scale changes
		// made by other code are overwritten on release.
		minSize = this.transform.localScale - (this.transform.localScale * power);
		originSize = this.transform.localScale;
		// The sizeDelta values are only captured when rectTransform is assigned before Awake, and
		// the vertical and horizontal modes depend on them. For example, (200,80) with power 0.25
		// gives a minSizeDelta of (150,60).
		if (rectTransform != null)
		{
			originSizeDelta = rectTransform.sizeDelta;
			minSizeDelta = originSizeDelta - (originSizeDelta * power);
		}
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
        // いったんキル
        if (isVertical)
        {
            // Killing the running tween lets a quick press-release pair start each animation from
            // whatever size the element currently has, instead of two tweens fighting over it.
            rectTransform.DOKill();
        }
        else if (isHorizontal)
        {
            rectTransform.DOKill();
        }
        else if (this.targetTransform) {
            this.transform.DOKill();
        }
        else
        {
            this.transform.DOKill();
        }

        if (isRelease)
        {
            if (isVertical) {
                // isVertical is checked before isHorizontal, so if both are set only the vertical
                // behaviour runs.
                rectTransform.DOSizeDelta(originSizeDelta, _releaseEaseTime).SetEase(_releaseEase);
            } else if (isHorizontal) {
                rectTransform.DOSizeDelta(originSizeDelta, _releaseEaseTime).SetEase(_releaseEase);
            }
            else if(this.targetTransform) {
                this.transform.DOScale(originSize, _releaseEaseTime).SetEase(_releaseEase);
            } else {
                this.transform.DOScale(originSize, _releaseEaseTime).SetEase(_releaseEase);
            }
            return;
        }

        if (isVertical) {
            // Only the y of sizeDelta shrinks. With the (200,80) example, the target is (200,60),
            // and the horizontal branch below gives (150,80).
            rectTransform.DOSizeDelta(new Vector2(originSizeDelta.x, minSizeDelta.y), _downEaseTime).SetEase(_downEase); 
        } else if (isHorizontal) {
            rectTransform.DOSizeDelta(new Vector2(minSizeDelta.x, originSizeDelta.y), _downEaseTime).SetEase(_downEase);
        }
        else if(this.targetTransform)
            this.transform.DOScale(minSize, _downEaseTime).SetEase(_downEase);
        else
        {
            this.transform.DOScale(minSize, _downEaseTime).SetEase(_downEase);
        }
    }
}
