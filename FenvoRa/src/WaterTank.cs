using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using Random = UnityEngine.Random;

/// <summary>
/// Holds the tank's background, decorations and fish, and exposes touch callbacks that stay null
/// until a listener is assigned.
/// </summary>
public class WaterTank : MonoBehaviour
{
    /// <summary>
    /// Invoking any of these callbacks needs a null check first.
    /// </summary>
    public UnityAction<AquariumDeco> onDownDeco;

    public UnityAction<AquariumDeco> onUpDeco;

    public Action<AquariumFish> onTouchFish;

    [SerializeField]
    private AquariumBackground _background;

    [SerializeField]
    private AquariumDecoFactory _decoFactory;

    [SerializeField]
    private AquariumFishFactory _fishFactory;

    [SerializeField]
    private FlockTarget _followTarget;

    /// <summary>
    /// Not serialized, so these lists are not filled from the inspector.
    /// </summary>
    private List<AquariumFish> _fishes;

    private List<AquariumDeco> _decos;

    public AquariumDecoZPositionSetter zPosSetter;

    public FlockTarget FollowTarget => _followTarget;

    public List<AquariumFish> Fishes => _fishes;

    /// <summary>
    /// Shows the tank: its background, its decorations (touch to move them) and its fish.
    /// </summary>
    public void SetData(WaterTankData data)
    {
        _background.Set(data.backgroundData, false);
        _decos = _decoFactory.MakeDecos(data.containedDecoDatas);
        _decos.ForEach(deco =>
        {
            deco.SetActiveTouch(true);
            if (deco.GetData().onForward)
            {
                deco.MoveToFront();
            }
            deco.onDown.AddListener(x => onDownDeco?.Invoke(x));
            deco.onHold.AddListener(OnHoldDeco);
            deco.onUp.AddListener(x => onUpDeco?.Invoke(x));
        });
        _fishes = _fishFactory.MakeFishes(data.containedFishDatas, fish => onTouchFish?.Invoke(fish));
    }

    /// <summary>
    /// The held point is where the deco's middle goes, measured on the deco's collider (0 to 1 across
    /// it); the spot is held inside the tank's bounds.
    /// </summary>
    private void OnHoldDeco(AquariumDeco deco, Vector2 local)
    {
        Bounds decoBound = deco.GetComponentInChildren<EdgeCollider2D>().bounds;
        Bounds tankBound = MyUtill.MakeBoundToDecoColliderData(AquariumManager.Instance.BoundData, 1);
        Vector3 world = new Vector3(Mathf.Clamp(decoBound.min.x + local.x * decoBound.size.x, tankBound.min.x, tankBound.max.x),
            Mathf.Clamp(decoBound.min.y + local.y * decoBound.size.y, tankBound.min.y, tankBound.max.y), deco.transform.position.z);
        deco.SetPosition(deco.transform.parent.InverseTransformPoint(world));
    }

    /// <summary>
    /// While a popup is over the tank its background stops moving; the X button starts it again.
    /// </summary>
    public void SetSortingLayerOnCurrTank()
    {
        _background.Pause();
    }

    public void OnClickXButton()
    {
        _background.Resume();
    }
}
