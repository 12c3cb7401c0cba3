/*
 * Wraps a decoration's sprite renderers and animator so other code can swap the main sprite,
 * toggle animation and set the draw order. The first entry of _sprites is treated as the main
 * sprite. ShowCoralAnimation turns on the Animator on that sprite's parent and the BoxCollider2D
 * on this object.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

public class AquariumDecoPrefab : MonoBehaviour
{
    [SerializeField] List<SpriteRenderer> _sprites;
    [SerializeField] Animator _animator;
    private Animator _childAnimator;
    private BoxCollider2D _collider;

    public List<SpriteRenderer> GetAllSpriteRenders()
    {
        return _sprites;
    }

    public void AddChildObject(GameObject childObject)
    {
        // Assigning parent directly keeps the child's world position.
        childObject.transform.parent = this.transform;
    }

    public void SetSprite(Sprite sprite)
    {
        _sprites[0].sprite = sprite;
    }

    public void ShowCoralAnimation()
    {
        _childAnimator = _sprites[0].transform.parent.GetComponent<Animator>();
        _collider = transform.GetComponent<BoxCollider2D>();
        
        _childAnimator.enabled = true;
        _collider.enabled = true;
    }

    public void Stop()
    {
        _animator.enabled = false;
    }

    public void Resume()
    {
        _animator.enabled = true;
    }

    public UnityEngine.UI.Image rImage;

    public List<SpriteRenderer> spriteList => _sprites;

    /// <summary>
    /// A deco further back (larger z) draws under the ones in front.
    /// </summary>
    public void SetSorting(float z)
    {
        // For example, z = 1.234 gives order -123. Every sprite gets the same value, and z values
        // closer than 0.01 can round to the same order.
        _sprites.ForEach(x => x.sortingOrder = -Mathf.RoundToInt(z * 100f));
    }

    public void AddSortingLayerZOrder(int order)
    {
        // Adds to the current order, so it must come after SetSorting. Calling SetSorting again
        // overwrites it.
        _sprites.ForEach(x => x.sortingOrder += order);
    }
}
