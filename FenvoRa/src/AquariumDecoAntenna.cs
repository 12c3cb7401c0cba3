/*
 * Bounces a deco's antenna sprite on each press. Start subscribes to the parent AquariumDeco's
 * onDown. Each press snaps the sprite to INIT_POS, moves it to MOVE_POS in 0.1 s, then springs it
 * back with an elastic 0.15 s tween.
 */
using UnityEngine;
using DG.Tweening;

public class AquariumDecoAntenna : MonoBehaviour
{
    [SerializeField]
    private SpriteRenderer _spriteRenderer;

    private static readonly Vector3 MOVE_POS;
    private static readonly Vector3 INIT_POS;

    void Start()
    {
            // Needs an AquariumDeco on this object or a parent.
            var deco = gameObject.GetComponentInParent<AquariumDeco>();
            deco.onDown.AddListener(x => OnDown());
    }

    private void OnDown()
    {
        // Killing first restarts the bounce on rapid presses.
        _spriteRenderer.transform.DOKill();
        _spriteRenderer.transform.localPosition = INIT_POS;
        _spriteRenderer.transform
            .DOLocalMove(MOVE_POS, 0.1f)
            .SetEase(Ease.OutCubic)
            .OnComplete(() =>
            {
                _spriteRenderer.transform
                    .DOLocalMove(INIT_POS, 0.15f)
                    .SetEase(Ease.OutElastic);
            });
    }
}
