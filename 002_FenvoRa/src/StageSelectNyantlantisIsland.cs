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
    }

    /// <summary>
    /// Fixed length in seconds that callers can wait for the appear animation.
    /// </summary>
    public float GetAppearAnimTime()
    {
        return 0.8f;
    }

    public void PlayBurstParticle()
    {
    }

    public void SetIslandToWhite()
    {
    }

    public void ReduceIslandColorShift()
    {
    }

    public void PlayUnlockSfx()
    {
    }

    public void PlayWormboxSfx()
    {
    }

    public void PlayLandingSfx()
    {
    }

    public void ShakeIsland()
    {
    }

    public void StopShakeIsland()
    {
    }

    public void SetButtonOn()
    {
    }

    /// <summary>
    /// Called by the bridge button both when opening is instant and at the end of the bounce.
    /// </summary>
    internal void SetToEnabled()
    {
    }

    internal void SetToNotOpen()
    {
    }
}
