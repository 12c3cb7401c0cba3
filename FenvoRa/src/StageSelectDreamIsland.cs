/*
 * Animates the dream island stage-select backdrop with three separate loops, all begun from Start:
 * a comet that respawns every 0.7 s, a cloud that respawns every 4 s, and two space images that
 * scroll right side by side. The comet and cloud loops each reuse one Image, kill its transform
 * tweens and then start new move, fade and rotate or scale tweens from a random spot near the top.
 * The space scroll is a DOTween sequence that calls itself again when it completes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class StageSelectDreamIsland : MonoBehaviour
{
    [SerializeField]
    private Image _starImage;
    [SerializeField]
    private Image _cloudImage;
    [SerializeField]
    private Image _commetImage;
    [SerializeField]
    private Image _spaceImage;
    [SerializeField]
    private Image _spaceImage2;

    private void Start()
    {
        this.InitializeAnimation();
        this.StartSpaceScroll();
    }

    private void InitializeAnimation()
    {
        this.StartCoroutine(this.CloudRoutine());
        this.StartCoroutine(this.CommetRoutine());
    }

    private IEnumerator CommetRoutine()
    {
        while (true)
        {
            // The wait is shorter than the 2 s tweens, so a new comet starts before the last one's
            // flight ends; DOKill below stops the old move and rotation.
            yield return new WaitForSeconds(0.7f);

            var ro = this._commetImage.transform as RectTransform;

            var xRate = UnityEngine.Random.Range(-1f, 1f);
            var yRate = UnityEngine.Random.Range(-1f, 1f);

            // Spawn x falls in -4.5..4.5 at y 3; the anchoredPosition read below already reflects
            // this new spot.
            ro.transform.localPosition = new Vector3(xRate * 4.5f, 3f, 0);
            this._commetImage.enabled = true;
            ro.DOKill();
            this._commetImage.color = Color.white;
            // Offset is relative to the spawn: xRate 0.5 and yRate 0.2 move it +2.5 in x and -(1 +
            // 1) = -2 in y over 2 s.
            ro.DOAnchorPos(new Vector2(ro.anchoredPosition.x + xRate * 5, ro.anchoredPosition.y - yRate * 5 - 1), 2f).SetEase(Ease.Linear);
            // Tilts against the sideways drift, e.g. xRate 0.5 gives -15 degrees.
            ro.DOLocalRotate(new Vector3(0, 0, -30 * xRate), 2f);
            this._commetImage.DOFade(0, 2f);
        }
    }

    private IEnumerator CloudRoutine()
    {
        while (true)
        {
            // With the 1 s wait at the end, each cloud cycle lasts 4 s.
            yield return new WaitForSeconds(3f);

            var tr = this._cloudImage.transform as RectTransform;
            tr.DOKill();

            var xRate = UnityEngine.Random.Range(-1f, 1f);
            var yRate = UnityEngine.Random.Range(-1f, 1f);

            tr.transform.localPosition = new Vector3(xRate * 4.5f, 3.5f, 0);
            this._cloudImage.enabled = true;
            // Only alpha is reset to 1, keeping any tint set on the cloud.
            this._cloudImage.color = new Color(this._cloudImage.color.r, this._cloudImage.color.g, this._cloudImage.color.b, 1f);
            // The 20 s move and 16 s scale are cut short by DOKill on the next cycle. Example:
            // xRate -0.4 and yRate 0.5 give x -4 and y -3.8.
            tr.DOAnchorPos(new Vector2(tr.anchoredPosition.x + xRate * 10, tr.anchoredPosition.y - yRate * 7 - 0.3f), 20f).SetEase(Ease.Linear);
            this._cloudImage.DOFade(0, 2f);

            tr.DOScale(Vector3.one * 1, 16f);

            yield return new WaitForSeconds(1f);
        }
    }

    private void StartSpaceScroll()
    {
        // A zero-duration fade sets alpha to 1 at once.
        this._spaceImage.DOFade(1, 0);
        RectTransform spaceRect = this._spaceImage.GetComponent<RectTransform>();
        RectTransform spaceRect2 = this._spaceImage2.GetComponent<RectTransform>();
        spaceRect.anchoredPosition = Vector2.zero;
        // The second image sits one width to the left. Both move right by one width over 80 s, so
        // the second ends where the first began and the strip looks continuous.
        spaceRect2.anchoredPosition = new Vector2(-spaceRect.sizeDelta.x, 0f);
        DG.Tweening.Sequence s = DOTween.Sequence();
        s.Append(spaceRect.DOAnchorPos(new Vector2(spaceRect.sizeDelta.x, 0f), 80f).SetEase(Ease.Linear));
        s.Join(spaceRect2.DOAnchorPos(Vector2.zero, 80f).SetEase(Ease.Linear));
        // Completion restarts the scroll from its starting positions, so it repeats every
        // 80 s.
        s.onComplete += () => this.StartSpaceScroll();
    }
}
