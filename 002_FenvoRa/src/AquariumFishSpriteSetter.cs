using UnityEngine;

public class AquariumFishSpriteSetter : MonoBehaviour
{
    [SerializeField] SpriteRenderer _spriteRenderer;
    [SerializeField] BoxCollider2D _collider;

    [SerializeField] Transform _spritePivot;

    /// <summary>
    /// Takes the same distance value as AquariumFishMover.Init, so sprite and movement are set up
    /// from matching inputs.
    /// </summary>
    public void SetSprite(AquariumFishData info, float distance)
    {
    }

    internal void SetSpriteDirection(Vector3 direction)
    {
    }

    /// <summary>
    /// Returned as a float so callers can multiply by it.
    /// </summary>
    internal float GetXDirFactor()
    {
        return 0f;
    }

    internal void SetAlpha(float value)
    {
    }

    internal void SetColor(Color value)
    {
    }

    internal void SetSortingOrder(int value)
    {
    }
}
