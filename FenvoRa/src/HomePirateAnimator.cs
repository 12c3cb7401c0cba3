/*
 * Pirate costume that dives on release. 0.4 s after letting go, a large splash appears where the
 * sprite is; 0.1 s later a smaller splash marks a spot 5 units to the right, where the sprite
 * reappears. Idle is the shared breathing loop.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

public class HomePirateAnimator : HomeCostumeAnimator
{
    [SerializeField] private Transform _waterSplashTransform;
    private float _initYPos;
    private Vector3 _initSplashScale;
    private bool _moveNow;

    private void Start()
    {
        _initYPos = transform.position.y;
        _initSplashScale = _waterSplashTransform.localScale;
    }

    public override void OnDown()
    {
        DownBounce();
        StopIdle();
    }

    public override void OnUp()
    {
        UpRetract();
        // Unity will not start a coroutine on an inactive object, and the initializer deactivates
        // costumes that are not worn.
        if (gameObject.activeInHierarchy)
            StartCoroutine(HideAndAppearRoutine());
    }

    private IEnumerator HideAndAppearRoutine()
    {
        yield return new WaitForSeconds(0.4f);

        // X is the root's world X plus the sprite's local offset; the second splash and the move
        // use the same sum plus 5.
        ShowSpalshEffect(0.75f, 0.22f, transform.position.x + _characterSprite.transform.localPosition.x);

        yield return new WaitForSeconds(0.1f);


        ShowSpalshEffect(0.5f, 0.11f, transform.position.x + _characterSprite.transform.localPosition.x + 5);
        ShowAtXPosition(transform.position.x + _characterSprite.transform.localPosition.x + 5);
    }

    public override void StartIdle()
    {
        StartBounceIdle();
        _moveNow = true;
    }

    public override void StopIdle()
    {
        _bounceIdleTween?.Kill();

        _characterSprite.transform.localScale = _characterInitScale;
        _moveNow = false;
    }

    private void ShowAtXPosition(float xPos)
    {
        _characterSprite.transform.SetPositionX(xPos);
    }

    private void ShowSpalshEffect(float yScale, float particleScale, float xPos)
    {
        _waterSplashTransform.transform.SetPositionX(xPos);
        _waterSplashTransform.SetScaleY(yScale);
        // This multiplies the scale recorded at start, so X and Z do not compound across calls.
        _waterSplashTransform.localScale = new Vector3(_initSplashScale.x, yScale, _initSplashScale.z) * particleScale;
        _waterSplashTransform.gameObject.SetActive(true);
    }
}
