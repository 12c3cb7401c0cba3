/*
 * While touched, swaps the parent's sprite for a randomly picked shock sprite every
 * _spriteSetInterval seconds, and restores the original sprite on release. OnDown and OnUp toggle
 * the _touchDown flag that Update checks. The default sprite is captured in Start, so the parent
 * must already hold a SpriteRenderer showing its resting sprite at that point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class AquariumDecoPlasmaGlobe : MonoBehaviour
{
    [SerializeField] private List<Sprite> _shockSprites;
    [SerializeField] private float _spriteSetInterval;
    private Sprite _defaultSprite;
    private SpriteRenderer _parentSpriteRenderer;
    private bool _touchDown;
    private float _lastSetTime;
    private int _spriteIndex;

    private void Start()
    {
        _parentSpriteRenderer = transform.parent.GetComponent<SpriteRenderer>();
        _defaultSprite = _parentSpriteRenderer.sprite;
    }

    private void Update()
    {
        if (!_touchDown)
            return;
        
        if (Time.time - _lastSetTime < _spriteSetInterval)
            return;

        _lastSetTime = Time.time;

        if (_spriteIndex >= _shockSprites.Count - 1)
            _spriteIndex = 0;
        
        
        // Picks a different index from the last one so each swap visibly changes. With one sprite
        // no other index exists, so the pick is skipped and that sprite is kept.
        while (_shockSprites.Count > 1)
        {
            var newIndex = UnityEngine.Random.Range(0, _shockSprites.Count);
            if (newIndex != _spriteIndex)
            {
                _spriteIndex = newIndex;
                break;
            }
        }
        
        _parentSpriteRenderer.sprite = _shockSprites[_spriteIndex];
    }

    private void OnDown()
    {
        _touchDown = true;
        // Zeroing the last set time lets the first swap happen on the next Update, unless the game
        // has run for less than _spriteSetInterval seconds.
        _lastSetTime = 0;
    }

    private void OnUp()
    {
        _touchDown = false;
        _parentSpriteRenderer.sprite = _defaultSprite;
    }
}
