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
    /// Shows the tank: its background and its fish.
    /// </summary>
    public void SetData(WaterTankData data)
    {
        _background.Set(data.backgroundData, false);
        _fishes = _fishFactory.MakeFishes(data.containedFishDatas, fish => onTouchFish?.Invoke(fish));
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
