/*
 * Component built around one inspector-set sprite, with that sprite's rotation, a speed and a
 * width. Scale and distance factor each get a minimum and a maximum, and the Y position a maximum
 * variance, alongside a sorting-layer flag and a sorting-layer name. At runtime it keeps its
 * sprite objects in a list, a reference to the leftmost of them, and the sprite's X size.
 */
using System.Collections.Generic;
using UnityEngine;

public class InfinityScrollSprite : MonoBehaviour
{
    [SerializeField]
    private Sprite _sprite;
    [SerializeField]
    private Vector3 _spriteRotation;
    [SerializeField]
    [Space]
    private float _speed;
    [SerializeField]
    [Space]
    private float _width;
    [SerializeField]
    [Space]
    private float _minScale;
    [SerializeField]
    private float _maxScale;
    [SerializeField]
    [Space]
    private float _minDistanceFactor;
    [SerializeField]
    private float _maxDistanceFactor;
    [SerializeField]
    private float _maxYVariant;
    [SerializeField]
    private bool _setSpriteSortingLayer;
    [SerializeField]
    private string _spriteSortingLayer;
    private List<GameObject> _spriteObjects;
    private GameObject _leftMost;
    private float _spriteXSize;

    private void Start()
    {
    }

    private Vector3 GetLeftMostPosition()
    {
        return default;
    }

    private Vector3 GetRightMostPosition()
    {
        return default;
    }

    private float GetSpriteDistance()
    {
        return default;
    }

    private GameObject AddNewSpriteRendererObject(Vector3 position)
    {
        return default;
    }

    private void ResetObjectPositionAndScale(GameObject target, Vector3 position)
    {
    }

    private void Update()
    {
    }
}
