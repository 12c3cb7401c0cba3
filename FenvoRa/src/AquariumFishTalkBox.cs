/*
 * Holds two components: an emotion bubble that follows a fish, and a router for pointer presses.
 * The bubble is set up through chained setters and follows its fish with a fixed offset. Show pops
 * it in with a scale tween and hides it after two seconds, and a repeated Show restarts that
 * timer. The checker reads the left mouse button each frame. It binds the enabled handler under
 * the pointer at press time and keeps it through hold and release, or else calls the empty-area
 * callbacks with world positions.
 */
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class AquariumFishTalkBox : MonoBehaviour
{
    private AquariumSpriteContainer _emotionSpriteContainer;
    [SerializeField] private Transform _imageRootRectTransform;
    [SerializeField] private SpriteRenderer _image;
    private AquariumEmotionSpriteContainer _spriteContainer;
    private Vector3 _offSet;
    private Coroutine _waitAndHide;

    public AquariumFishTalkBox SetSpriteContainer(AquariumEmotionSpriteContainer container)
    {
        _spriteContainer = container;
        return this;
    }

    public AquariumFishTalkBox SetAttachedFish(AquariumFish fish)
    {
        _fish = fish;
        return this;
    }

    public AquariumFishTalkBox SetOffset(Vector3 offSet)
    {
        _offSet = offSet;
        return this;
    }

    /// <summary>
    /// Shows the emotion over the fish for a while, then hides again.
    /// </summary>
    public void Show(AquariumFishEmotion emotion)
    {
        gameObject.SetActive(true);
        // SetSpriteContainer must have been called first.
        _image.sprite = _spriteContainer.GetSprite(emotion);
        AppearAnimation();
        // Stopping the old timer gives a repeated Show a full two seconds, instead of hiding at
        // the earlier deadline.
        if (_waitAndHide != null)
        {
            StopCoroutine(_waitAndHide);
        }
        _waitAndHide = StartCoroutine(WaitAndHide());
    }

    public void AppearAnimation()
    {
        // The scale resets to zero so each pop starts from nothing, and OutBack overshoots past 1
        // before settling within 0.3 s.
        _imageRootRectTransform.localScale = Vector3.zero;
        _imageRootRectTransform.DOScale(1f, 0.3f).SetEase(Ease.OutBack);
    }

    private System.Collections.IEnumerator WaitAndHide()
    {
        yield return new WaitForSeconds(2f);
        // The timer is cleared before deactivation so Show finds no timer left to stop.
        _waitAndHide = null;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// LateUpdate runs after every Update, so the box uses the fish's position from this frame.
    /// </summary>
    private void LateUpdate()
    {
        if (_fish != null)
        {
            transform.position = _fish.transform.position + _offSet;
        }
    }

    private AquariumFish _fish;
}

public class AquariumTouchChecker : MonoBehaviour
{
    [SerializeField] private EventSystem _eventSystem;

    void Start()
    {
        // The default mask covers all layers except Ignore Raycast.
        LAYER_MASK = Physics2D.DefaultRaycastLayers;
    }

    /// <summary>
    /// A touch goes to the deco or fish under it (down, hold, up), else to the empty-water callbacks.
    /// Touches on the UI are left to it.
    /// </summary>
    void Update()
    {
        if (InputDown())
        {
            if (_eventSystem != null && _eventSystem.IsPointerOverGameObject())
            {
                // No handler is bound, so hold and release of this press go to the empty-area
                // callbacks.
                return;
            }
            Vector2 worldPos = GetTouchWorldPos();
            // The handler is kept until release, so dragging off the fish still reaches it.
            _currInputHandler = GetTouchedHandler(worldPos);
            if (_currInputHandler != null)
            {
                // Handlers get screen coordinates, while the empty-area callbacks get world
                // coordinates.
                _currInputHandler.OnDown(Input.mousePosition);
            }
            else
            {
                onEmptyAreaDown?.Invoke(worldPos);
            }
        }
        else if (InputHold())
        {
            if (_currInputHandler != null)
            {
                _currInputHandler.OnHold(Input.mousePosition);
            }
            else
            {
                onEmptyAreaHold?.Invoke(GetTouchWorldPos());
            }
        }
        else if (InputUp())
        {
            if (_currInputHandler != null)
            {
                _currInputHandler.OnUp();
            }
            else
            {
                onEmptyAreaUp?.Invoke();
            }
            _currInputHandler = null;
        }
    }

    private bool InputDown() => Input.GetMouseButtonDown(0);

    private bool InputHold() => Input.GetMouseButton(0);

    private bool InputUp() => Input.GetMouseButtonUp(0);

    /// <summary>
    /// Without a main camera, raw screen pixels stand in as the world position.
    /// </summary>
    private static Vector2 GetTouchWorldPos() => Camera.main != null ? (Vector2)Camera.main.ScreenToWorldPoint(Input.mousePosition) : (Vector2)Input.mousePosition;

    private IAquariumInputHandler GetTouchedHandler(Vector2 touchedWorldPos)
    {
        Collider2D hit = Physics2D.OverlapPoint(touchedWorldPos, LAYER_MASK);
        IAquariumInputHandler handler = hit != null ? hit.GetComponentInParent<IAquariumInputHandler>() : null;
        // A hit whose handler reports itself disabled counts as empty water.
        return handler != null && handler.Enabled() ? handler : null;
    }

    public Action onEmptyAreaUp;
    public Action<Vector2> onEmptyAreaHold;
    public Action<Vector2> onEmptyAreaDown;

    private int LAYER_MASK;

    private IAquariumInputHandler _currInputHandler;
}
