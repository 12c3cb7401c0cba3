/*
 * Plays the ending credits as one timed script: Start launches AnimSequence and the ending music,
 * and AnimSequence fires tweens on the leviathan, ship, credit roll, backgrounds, fishes, island
 * and white-out panel at fixed moments. Each wait counts from the previous one, so changing one
 * shifts every later step. WaitForSeconds and these tweens run on scaled time, so the speed-up in
 * EndingCreditSceneSkipper shortens the whole timeline.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class EndingCreditScene : MonoBehaviour
{
    [SerializeField]
    private float _creidtXSpeed;

    [SerializeField]
    private float _waveXSpeed;

    [SerializeField]
    private float _oscillateYAmount;

    [SerializeField]
    private float _oscillateYTime;

    [SerializeField]
    private RectTransform _creditRootRectTransform;

    [SerializeField]
    private Transform _specialThanksTransform;

    [SerializeField]
    private EndingBackground _sunsetBackground;

    [SerializeField]
    private EndingBackground _nightBackground;

    [SerializeField]
    private EndingBackground _dayBackground;

    [SerializeField]
    private Transform _leviathanTransform;

    [SerializeField]
    private Transform _shipTransform;

    [SerializeField]
    private Vector3 _shipWaterSplashOffset;

    [SerializeField]
    private List<EndingFish> _fishes;

    [SerializeField]
    private EndingIsland _island;

    [SerializeField]
    private Transform _traderShipTransform;

    [SerializeField]
    private Image _whiteOutPanel;

    [SerializeField]
    private SpriteRenderer _characterImage;

    private List<Tween> _moveXTweens = new List<Tween>();
    
    void Start()
    {
        StartCoroutine(AnimSequence());
        PlayBGM();
    }

    IEnumerator AnimSequence()
    {
        var normalizedTimeLevitha = 0f;
        // Tweens a 0..1 value so the leviathan follows a fixed lerp between two hard-coded points,
        // running from 5 s to 50 s.
        DOTween.To(() => normalizedTimeLevitha, x => normalizedTimeLevitha = x, 1f, 45f).SetEase(Ease.Linear).OnUpdate(() =>
        {
            _leviathanTransform.localPosition = Vector3.Lerp(new Vector3(25.1133f, -1.74f, 0f), new Vector3(0, 0.04464722f, 0), normalizedTimeLevitha);
        }).SetDelay(5f);

        // The waits add up: this step lands at 20.5 s, sunset to night at 57.5 s, night to day at
        // 87.5 s, the ship dive at 93.5 s, the fishes at 98.5 s and the result scene at 122 s.
        yield return new WaitForSeconds(20.5f);

        // Three chained linear legs: to x 4 over 11 s after a 2 s delay, then to 7 over 6 s, then
        // to 11 over 4 s; only the first leg goes into _moveXTweens.
        var shipTween = _shipTransform.DOLocalMoveX(4f, 11f).SetEase(Ease.Linear).OnComplete(() =>
        {
            _shipTransform.DOLocalMoveX(7f, 6f).SetEase(Ease.Linear).OnComplete(() =>
            {
                _shipTransform.DOLocalMoveX(11f, 4f).SetEase(Ease.Linear);
            });
        }).SetDelay(2f);
        _moveXTweens.Add(shipTween);

        Vector3 startPos, endPos;
        startPos = endPos = _specialThanksTransform.localPosition;
        startPos.x = _creditRootRectTransform.anchoredPosition.x;
        endPos.x += 19.2f;

        var normalizedTimeCredit = 0f;
        // From 24 s for 63 s, this slides the credit root's anchored x from 0 to 4986 and keeps
        // its y (halfway it is 2493), and moves the special-thanks transform on the same time
        // toward its own x plus 19.2.
        DOTween.To(() => normalizedTimeCredit, x => normalizedTimeCredit = x, 1f, 63f).SetEase(Ease.Linear).OnUpdate(() =>
        {
            _creditRootRectTransform.anchoredPosition = new Vector2(Mathf.Lerp(0f, 4986f, normalizedTimeCredit), _creditRootRectTransform.anchoredPosition.y);
            _specialThanksTransform.localPosition = Vector3.Lerp(startPos, endPos, normalizedTimeCredit);
        }).SetDelay(3.5f);
        CrossFadeBackgrounds(_dayBackground, _sunsetBackground, 3f);

        yield return new WaitForSeconds(37f);

        _traderShipTransform.DOLocalMoveX(32, 5f).SetEase(Ease.Linear);
        CrossFadeBackgrounds(_sunsetBackground, _nightBackground, 2f);

        yield return new WaitForSeconds(30f);

        CrossFadeBackgrounds(_nightBackground, _dayBackground, 3f);

        yield return new WaitForSeconds(21f - 15f);
        StartCoroutine(ShipBackSplashRoutine());

        yield return new WaitForSeconds(5f);
        StartCoroutine(FishJumpRoutine());

        yield return new WaitForSeconds(12f);
        // The panel whites out over 4 s while the island appears, the character fades in and then
        // switches the island to notice, the panel clears, the island goes to hello, and a final 1
        // s white-out covers the change to the result scene.
        _whiteOutPanel.DOColor(Color.white, 4f).SetEase(Ease.Linear);

        yield return new WaitForSeconds(2f);
        _island.ShowIsland();

        yield return new WaitForSeconds(3f);
        _characterImage.transform.position = new Vector3(79.19f, 2.5f, 0);
        _characterImage.DOColor(Color.white, 4f).OnComplete(() =>
        {
            _island.SetToNotice();
        }).SetEase(Ease.Linear);

        yield return new WaitForSeconds(2f);
        _whiteOutPanel.DOColor(new Color(1, 1, 1, 0), 4f).SetEase(Ease.Linear);

        yield return new WaitForSeconds(1.5f);
        _characterImage.DOColor(new Color(1, 1, 1, 0), 1);
        _island.SetToHello();

        yield return new WaitForSeconds(1.5f);
        _whiteOutPanel.DOColor(Color.white, 1f).SetEase(Ease.Linear);

        yield return new WaitForSeconds(1.5f);
        SceneChanger.Instance.ToResult();
    }

    IEnumerator ShipBackSplashRoutine()
    {
        // DOKill removes every tween targeting the ship transform, including the chained legs that
        // were never added to _moveXTweens.
        _shipTransform.DOKill();
        _moveXTweens.ForEach(x => x.Kill());
        _moveXTweens.Clear();

        // Sinks the ship over 15 s; when y first reaches 4 or below, flipping localScale.x to -1
        // turns it around and keeps this block from running again, then it moves to
        // MinMaxBoarderX.x in world space with a mirrored splash.
        _shipTransform.DOLocalMoveY(-14.36f, 15f).SetEase(Ease.Linear).OnUpdate(() =>
        {
            if(_shipTransform.localPosition.y <= 4f && _shipTransform.localScale.x == 1)
            {
                _shipTransform.localScale = new Vector3(-1, 1, 1);
                _shipTransform.DOMoveX(StageManager.instance.MinMaxBoarderX.x, 2f).SetEase(Ease.Linear);

                var splash = EffectManager.Instance.ShowShipSplash(_shipTransform, _shipWaterSplashOffset);
                splash.localEulerAngles = new Vector3(0, -180, 0);
                 
                SoundManager.Instance.PlaySE("SplashOnWater");
            }
        });
        yield break;
    }

    IEnumerator FishJumpRoutine()
    {
        // Every fish jumps three times, then the fishes whose names contain 00301 or 00302 make
        // staggered jumps; fishes matching neither stay where their last jump left them.
        _fishes.ForEach(f => f.SetJumpPos(32.46f));
        _fishes.ForEach(f => f.Jump(14.6f, 0));

        yield return new WaitForSeconds(2f);
        _fishes.ForEach(f => f.SetJumpPos(29.44f));
        _fishes.ForEach(f => f.Jump(13.222f, 0));

        yield return new WaitForSeconds(2f);
        _fishes.ForEach(f => f.SetJumpPos(13.2486f));
        _fishes.ForEach(f => f.Jump(6.65482f, 0));

        yield return new WaitForSeconds(1.5f);

        _fishes.Where(x => x.gameObject.name.Contains("00301"))
               .ToList()
               .ForEach(f => f.SetJumpPos(4.07533f));

        _fishes.Where(x => x.gameObject.name.Contains("00301"))
               .ToList()
               .ForEach(f => f.Jump(3.4335f, 0));

        yield return new WaitForSeconds(0.5f);

        _fishes.Where(x => x.gameObject.name.Contains("00302"))
               .ToList()
               .ForEach(f => f.SetJumpPos(-0.42167f));

        _fishes.Where(x => x.gameObject.name.Contains("00302"))
               .ToList()
               .ForEach(f => f.Jump(-0.4781f, 0));

        yield return new WaitForSeconds(1f);

        _fishes.ForEach(f => f.SetJumpPos(-0.42167f));
 
        _fishes.Where(x => x.gameObject.name.Contains("00301"))
               .ToList()
               .ForEach(f => f.Jump(-3.67157f, 0));

        yield return new WaitForSeconds(0.5f);

        _fishes.Where(x => x.gameObject.name.Contains("00302"))
               .ToList()
               .ForEach(f => f.SetJumpPos(-5.31686f));
 
        _fishes.Where(x => x.gameObject.name.Contains("00302"))
               .ToList()
               .ForEach(f => f.Jump(-8f, 0));
    }

    /// <summary>
    /// Tweens t from 0 to 1: the incoming background is activated at the start and gets alpha t
    /// while the outgoing one gets 1 - t (t 0.25 gives 0.25 and 0.75), and the outgoing one is
    /// deactivated at the end.
    /// </summary>
    void CrossFadeBackgrounds(EndingBackground fadeOutBackground, EndingBackground fadeInBackground, float duration)
    {
        var tweenNormalizeValue = 0f;
        DOTween.To(() => tweenNormalizeValue, x => tweenNormalizeValue = x, 1f, duration).SetEase(Ease.Linear).OnStart(() =>
        {
            fadeInBackground.SetActive(true);
        }).OnUpdate(() =>
        {
            Color newBgAlpha = Color.white;
            newBgAlpha.a = tweenNormalizeValue;

            Color oldBgAlpha = Color.white;
            oldBgAlpha.a = 1f - tweenNormalizeValue;

            fadeInBackground.ChangeBackgroundColor(newBgAlpha);
            fadeOutBackground.ChangeBackgroundColor(oldBgAlpha);
        }).OnComplete(() => 
        { 
            fadeOutBackground.SetActive(false); 
        });
    }

    void PlayBGM()
    {
        SoundManager.PlayBGM(Resources.Load<GameObject>("Sound/BGM_Ending"));
    }
}
