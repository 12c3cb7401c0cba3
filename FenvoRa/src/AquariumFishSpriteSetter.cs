/*
 * Sets how a fish looks: its sprite, its depth scale and draw order, the facing it flips to from
 * the move direction, and its color or alpha.
 */
using UnityEngine;

public class AquariumFishSpriteSetter : MonoBehaviour
{
    [SerializeField] SpriteRenderer _spriteRenderer;
    [SerializeField] BoxCollider2D _collider;

    [SerializeField] Transform _spritePivot;

    public void SetSprite(AquariumFishData info, float distance)
    {
        if (_spriteRenderer == null)
        {
            _spriteRenderer = gameObject.AddComponentIfMiss<SpriteRenderer>();
        }
        _spriteRenderer.sprite = info.fishSprite;
        // A farther fish is smaller and drawn behind.
        transform.localScale = Vector3.one * (1f - distance * 0.3f);
        // Distance 0.5 gives scale 0.85 and order -50, and distance 1 gives scale 0.7 and order
        // -100.
        SetSortingOrder(-Mathf.RoundToInt(distance * 100f));
    }

    internal void SetSpriteDirection(Vector3 direction)
    {
        // A purely vertical move keeps the last facing.
        if (direction.x != 0f)
        {
            _spriteRenderer.flipX = direction.x > 0f;
        }
    }

    internal float GetXDirFactor()
    {
        // Returns +1 after the last move went toward positive x and -1 after a move toward
        // negative x.
        return _spriteRenderer.flipX ? 1f : -1f;
    }

    internal void SetAlpha(float value)
    {
        Color color = _spriteRenderer.color;
        // Only alpha changes, and RGB is kept.
        color.a = value;
        _spriteRenderer.color = color;
    }

    internal void SetColor(Color value)
    {
        _spriteRenderer.color = value;
    }

    internal void SetSortingOrder(int value)
    {
        _spriteRenderer.sortingOrder = value;
    }
}
