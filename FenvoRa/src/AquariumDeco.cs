/*
 * Wraps one placed aquarium decoration. SetData instantiates its visual child from an
 * AquariumDecoData record and registers the deco with AquariumManager; most other methods read
 * _data or _childPrefab, so SetData must run first. A touch press squashes and sinks the deco with
 * tweens and records where it was grabbed. A hold reports the grab-corrected point through onHold.
 * A release snaps the transform back to the stored data. The scale and position setters write to
 * both the transform and _data, so the data stays the state that SetIdle restores.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;

public class AquariumDeco : MonoBehaviour, IAquariumInputHandler
{
    /// <summary>
    /// DimSprites writes this whole color, alpha included, over every sprite of the child.
    /// </summary>
    private static readonly Color DIM_COLOR;

    /// <summary>
    /// Set only by SetDecoData; OnDown uses its string form as the id that tags its press tweens.
    /// </summary>
    public System.Guid Id { get; private set; }

    public UnityEvent<AquariumDeco> onDown = new UnityEvent<AquariumDeco>();

    /// <summary>
    /// Receives the held point in collider-local space, minus the grab offset taken at press time.
    /// </summary>
    public UnityEvent<AquariumDeco, Vector2> onHold = new UnityEvent<AquariumDeco, Vector2>();

    public UnityEvent<AquariumDeco> onUp = new UnityEvent<AquariumDeco>();

    /// <summary>
    /// Its scale is the base size that the press and release tweens squash from and return to.
    /// </summary>
    [SerializeField]
    private Transform _decoRootTransform;

    /// <summary>
    /// Changed in place by the setters below; SetIdle reads it to undo press tweens.
    /// </summary>
    private AquariumDecoData _data;

    private AquariumDecoPrefab _childPrefab;

    /// <summary>
    /// Offset of the first touch from local point (0.5, 0.5). Example: a press at (0.7, 0.4) stores
    /// (0.2, -0.1); a hold at (0.9, 0.6) then reports (0.7, 0.7), so the deco follows the finger
    /// without jumping to it.
    /// </summary>
    private Vector2 _initTouchPositionDiff;

    /// <summary>
    /// False until SetActiveTouch(true); only OnDown checks it, not OnHold or OnUp.
    /// </summary>
    private bool _touchEnabled;

    public AquariumDecoData GetData()
    {
        return _data;
    }

    public void SetData(AquariumDecoData data, GameObject defaultDeco)
    {
        _data = data;

        // The old visual is destroyed before the new one is made, so the deco never shows two
        // children.
        if (_childPrefab != null)
        {
            Destroy(_childPrefab.gameObject);
        }

        if (data.prefab == null)
        {
            var child = Instantiate(defaultDeco, transform);
            _childPrefab = child.GetComponent<AquariumDecoPrefab>();
        }
        else
        {
            // Only this branch resets the child's local position and scale; the default deco keeps
            // its prefab values.
            var child = Instantiate(data.prefab, transform);
            child.transform.localPosition = Vector3.zero;
            child.transform.localScale = Vector3.one;
            _childPrefab = child.GetComponent<AquariumDecoPrefab>();
        }

        transform.localScale = data.scale;
        transform.localPosition = data.position;
        // Keyed by uuid, so a later deco with the same uuid replaces this entry.
        AquariumManager.Instance.liveDecos[data.uuid] = this;
    }

    public void SetActiveTouch(bool value)
    {
        _touchEnabled = value;
    }

    public void PlayTouchSound()
    {
        SoundManager.Instance.PlaySFXInBound("FX_charactor_touch", transform.localScale, true);
    }

    public void OnDown(Vector2 touchPosition)
    {
        if (!_touchEnabled)
        {
            return;
        }

        var namedTween = DOTween.Sequence();
        namedTween.id = Id.ToString();

        // Stops any running tween first, so rapid presses restart the squash instead of stacking
        // on it.
        this.transform.DOKill();
        this.transform
            .DOScaleX(_decoRootTransform.localScale.x, 0.1f)
            .OnComplete(PlayTouchSound)
            .SetId(namedTween.id);

        // Squashes to 70% height and sinks 0.1 world units over 0.1 s; the touch sound plays when
        // the X tween ends.
        this.transform
            .DOScaleY(_decoRootTransform.localScale.y * 0.7f, 0.1f)
            .SetEase(Ease.OutCubic)
            .SetId(namedTween.id);
        this.transform
            .DOMove(transform.position - new Vector3(0f, 0.1f, 0f), 0.1f)
            .SetEase(Ease.OutCubic)
            .SetId(namedTween.id);

        var collider = _childPrefab.GetComponent<EdgeCollider2D>();
        collider.ScreenPointToDeco(touchPosition, out var deco, out var local);
        _initTouchPositionDiff = new Vector2(local.x - 0.5f, local.y - 0.5f);
        onDown.Invoke(this);
        // Runs after onDown listeners, telling the child's parts about the press.
        SetInteraction();
    }

    public void OnHold(Vector2 touchPosition)
    {
        // Ends the press tweens so they don't fight the drag.
        this.transform.DOKill();
        
        var collider = _childPrefab.GetComponent<EdgeCollider2D>();
        collider.ScreenPointToDeco(touchPosition, out var deco, out var local);
        onHold.Invoke(this, new Vector2(local.x - _initTouchPositionDiff.x, local.y - _initTouchPositionDiff.y));
    }

    public void OnUp()
    {
        // Restores first, so onUp listeners see the deco at its stored place and size.
        SetIdle();
        onUp.Invoke(this);
    }

    private void SetIdle()
    {
        // Back to its size and spot as its data holds them.
        transform.DOKill();
        transform.localScale = _data.scale;
        // Keeps the current z; depth is set separately on the child by SetZPosition.
        transform.localPosition = new Vector3(_data.position.x, _data.position.y, transform.localPosition.z);
        SendToKinds("OnUp");
    }

    public void SetScale(Vector3 scale)
    {
        transform.localScale = scale;
        // Stored too, so the next SetIdle keeps this scale.
        _data.scale          = new DecoVector3(scale);
    }

    public void SetPosition(Vector2 toPosition)
    {
        if (_childPrefab != null)
        {
            // Keeps the stored z while taking the new x and y.
            _data.position = new DecoVector3(toPosition.x, toPosition.y, _data.position.z);

            transform.localPosition = _data.position;
            // z를 포지션에 넣으면 떨림 현상이 발생해서 분리함
            transform.position = new Vector3(transform.position.x, transform.position.y, _data.position.z);
            SetZPosition(_data.position.z);
        }
    }

    /// <summary>
    /// z is an offset from the DecoNoneSpriteRenderer's world z and also drives sorting: with that
    /// renderer at z 10, z = -2 puts the child at world z 8.
    /// </summary>
    public void SetZPosition(float z)
    {
        var worldZPos = AquariumManager.Instance.DecoNoneSpriteRenderer.transform.position.z + z;
        _data.position           = new DecoVector3(_data.position.x, _data.position.y, z);
        _childPrefab.transform.position = new Vector3(_childPrefab.transform.position.x, _childPrefab.transform.position.y, worldZPos);
        _childPrefab.SetSorting(z);
    }

    internal void SetAlpha(float value)
    {
        if (_childPrefab == null)
        {
            return;
        }
        // Keeps each sprite's RGB and replaces only alpha.
        _childPrefab.spriteList.ForEach(x =>
        {
            x.color = new Color(x.color.r, x.color.g, x.color.b, value);
        });
    }

    public void DimSprites()
    {
        if (_childPrefab == null)
        {
            return;
        }
        _childPrefab.spriteList.ForEach(x =>
        {
            x.color = DIM_COLOR;
        });
    }

    /// <summary>
    /// Stops the child's rImage from catching UI raycasts until Resume sets it back.
    /// </summary>
    public void Stop()
    {
        _childPrefab.rImage.raycastTarget = false;
    }

    public void Resume()
    {
        _childPrefab.rImage.raycastTarget = true;
    }

    /// <summary>
    /// Like the press squash but to 95% width and 75% height, with no tween id, touch check or
    /// events.
    /// </summary>
    public void ShowDownAnimation()
    {
        transform.DOKill();
        transform.DOMove(transform.position - new Vector3(0f, 0.1f, 0f), 0.1f);
        transform.DOScaleX(_decoRootTransform.localScale.x * 0.95f, 0.1f).OnComplete(PlayTouchSound);
        transform.DOScaleY(_decoRootTransform.localScale.y * 0.75f, 0.1f).SetEase(Ease.OutCubic);
    }

    internal void ShowUpAnimation()
    {
        transform.DOKill();
        transform.DOScaleX(_decoRootTransform.localScale.x, 0.15f);
        transform.DOScaleY(_decoRootTransform.localScale.y, 0.15f).SetEase(Ease.OutElastic);
        // Moves up from wherever the deco is now, so it undoes ShowDownAnimation's sink only when
        // run after it.
        transform.DOMove(transform.position + new Vector3(0f, 0.1f, 0f), 0.15f).SetEase(Ease.OutElastic);
    }

    internal Vector3 GetScale()
    {
        return transform.localScale;
    }

    public void WhitenSprites()
    {
        // Sets every sprite to opaque white, undoing DimSprites, SetAlpha and SetLerpColor.
        _childPrefab.spriteList.ForEach(x =>
        {
            x.color = Color.white;
        });
    }

    public void MoveToBack()
    {
        // Adds the manager's back order to the child's sorting.
        _childPrefab.AddSortingLayerZOrder(AquariumManager.Instance.DecoSortingOrderBack);
    }

    public void MoveToFront()
    {
        _childPrefab.AddSortingLayerZOrder(AquariumManager.Instance.DecoSortingOrderFront);
    }

    private void SetInteraction()
    {
        SendToKinds("OnDown");
    }

    /// <summary>
    /// The deco's own kinds (lantern, game machine, plasma globe...) answer its press and release.
    /// </summary>
    private void SendToKinds(string message)
    {
        // Includes inactive parts and the child root itself; parts without a handler are skipped
        // silently.
        foreach (Transform part in _childPrefab.GetComponentsInChildren<Transform>(true))
        {
            part.gameObject.SendMessage(message, SendMessageOptions.DontRequireReceiver);
        }
    }

    public bool Enabled()
    {
        return _touchEnabled;
    }

    public GameObject Root => gameObject;

    public Vector3 WorldCenterPosition => transform.position;

    public Vector3 WorldSize => transform.lossyScale;

    /// <summary>
    /// True before any data is set or when the data has no config.
    /// </summary>
    public bool IsDefaultDeco => _data == null || _data.DecoConfig == null;

    public void SetDecoData(AquariumDecoData data)
    {
        // SetData alone leaves Id unchanged, so OnDown's tween id depends on this.
        Id = data.id;
        SetData(data, data.prefab);
    }

    /// <summary>
    /// Keeps the deco inside the bound; true when it had to be moved.
    /// </summary>
    public bool TryCheckDecoColliding(Bounds bound, bool moveInside)
    {
        Vector3 position = transform.position;
        // The point takes the bound's own z, so only x and y are tested.
        if (bound.Contains(new Vector3(position.x, position.y, bound.center.z)))
        {
            return false;
        }
        if (moveInside)
        {
            // Example: bound x 0..10 and y 0..5, deco at (12, 3) moves to (10, 3); z is kept. True
            // is returned even when moveInside is false.
            transform.position = new Vector3(Mathf.Clamp(position.x, bound.min.x, bound.max.x), Mathf.Clamp(position.y, bound.min.y, bound.max.y), position.z);
        }
        return true;
    }

    /// <summary>
    /// The factory calls this by name a while after making the deco: its collider outline stops showing.
    /// </summary>
    private void HideDecoColliderBoxRender()
    {
        LineRenderer outline = _childPrefab.GetComponent<LineRenderer>();
        if (outline != null)
        {
            outline.enabled = false;
        }
    }

    public void SetLerpColor(Color lerpColor)
    {
        if (_childPrefab == null)
        {
            return;
        }
        // Blends from white toward lerpColor by its own alpha, alpha included: (1, 0, 0, 0.5)
        // gives (1, 0.5, 0.5, 0.75).
        _childPrefab.spriteList.ForEach(x => x.color = Color.Lerp(Color.white, lerpColor, lerpColor.a));
    }
}
