/*
 * Puts the island into one of two shown states and plays its effects and sounds. SetToNotOpen
 * shows the deactivated root and hides the button and name tag; SetToEnabled flips both roots and
 * turns those two objects back on. Its tween effects all run on the root RectTransform or the
 * deactivated root's CanvasGroup.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Visual states and effects for the Nyantlantis island, switched between activated and deactivated
/// roots.
/// </summary>
public class StageSelectNyantlantisIsland : MonoBehaviour
{
    [SerializeField]
    private Image _bottomImage;
    [SerializeField]
    private Image _islandImage;
    [SerializeField]
    private ParticleSystem _burstParticle;
    [SerializeField]
    private RectTransform _rootRectTransform;
    [SerializeField]
    private Animator _animator;
    [SerializeField]
    private GameObject _nameTagObject;
    [SerializeField]
    private GameObject _buttonObject;
    [SerializeField]
    private GameObject _activatedRoot;
    [SerializeField]
    private GameObject _deActivatedRoot;
    [SerializeField]
    private CanvasGroup _deActivatedRootGroup;

    public void StartAppearAnimation()
    {
        // Scale is set to zero first so the pop-in always starts from nothing; OutBack overshoots
        // past 1 before settling.
        this._rootRectTransform.localScale = Vector3.zero;
        this._rootRectTransform.DOScale(1f, this.GetAppearAnimTime()).SetEase(Ease.OutBack);
    }

    /// <summary>
    /// Fixed length in seconds that callers can wait for the appear animation.
    /// </summary>
    public float GetAppearAnimTime()
    {
        // StartAppearAnimation uses this value as its tween length, so changing it changes both
        // the animation and any wait built on it.
        return 0.8f;
    }

    public void PlayBurstParticle()
    {
        this._burstParticle.Play();
    }

    public void SetIslandToWhite()
    {
        this._islandImage.color = Color.white;
        this._bottomImage.color = Color.white;
    }

    public void ReduceIslandColorShift()
    {
        this._deActivatedRootGroup.DOFade(0f, 0.5f);
    }

    public void PlayUnlockSfx()
    {
        SoundManager.Play("StageUnlock");
    }

    public void PlayWormboxSfx()
    {
        SoundManager.Play("Wormbox");
    }

    public void PlayLandingSfx()
    {
        SoundManager.Play("Landing");
    }

    public void ShakeIsland()
    {
        // Loops -1 repeats without end, so the shake only stops through StopShakeIsland.
        this._rootRectTransform.DOShakeAnchorPos(0.5f, 5f).SetLoops(-1);
    }

    public void StopShakeIsland()
    {
        // Passing true completes every tween on the root before killing it, so a running appear
        // scale also jumps to its end.
        this._rootRectTransform.DOKill(true);
    }

    public void SetButtonOn()
    {
        this._buttonObject.SetActive(true);
        this._nameTagObject.SetActive(true);
    }

    /// <summary>
    /// Called by the bridge button both when opening is instant and at the end of the bounce.
    /// </summary>
    internal void SetToEnabled()
    {
        this._activatedRoot.SetActive(true);
        this._deActivatedRoot.SetActive(false);
        this.SetButtonOn();
    }

    internal void SetToNotOpen()
    {
        this._activatedRoot.SetActive(false);
        this._deActivatedRoot.SetActive(true);
        // Alpha goes back to 1 because ReduceIslandColorShift may have faded this group to 0.
        this._deActivatedRootGroup.alpha = 1f;
        this._buttonObject.SetActive(false);
        this._nameTagObject.SetActive(false);
    }
}
