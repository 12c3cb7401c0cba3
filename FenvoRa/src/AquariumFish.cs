using System;
using UnityEngine;

/// <summary>
/// One fish swimming in a tank, made by AquariumFishFactory from its AquariumFishData.
/// </summary>
public class AquariumFish : MonoBehaviour, IAquariumInputHandler
{
    [SerializeField]
    private AquariumFishMover _mover;

    [SerializeField]
    private AquariumFishSpriteSetter _spriteSetter;

    private Action<AquariumFish> _onDown;

    public AquariumFishData Data { get; private set; }

    public void Init(AquariumFishData data, Action<AquariumFish> onDownAction)
    {
        Data = data;
        _onDown = onDownAction;
        float distance = UnityEngine.Random.Range(0f, 1f);
        if (_spriteSetter == null)
        {
            _spriteSetter = gameObject.AddComponentIfMiss<AquariumFishSpriteSetter>();
        }
        if (_mover == null)
        {
            _mover = gameObject.AddComponentIfMiss<AquariumFishMover>();
        }
        _spriteSetter.SetSprite(data, distance);
        _mover.Init(data, distance);
    }

    public void OnDown()
    {
        _onDown?.Invoke(this);
    }

    public AquariumFishTalkBox TalkBox;

    /// <summary>
    /// A touch on the fish is a press; holding or letting go does nothing more.
    /// </summary>
    public void OnDown(Vector2 touchPosition)
    {
        OnDown();
    }

    public void OnHold(Vector2 touchPosition)
    {
    }

    public void OnUp()
    {
    }

    public bool Enabled()
    {
        return true;
    }
}
