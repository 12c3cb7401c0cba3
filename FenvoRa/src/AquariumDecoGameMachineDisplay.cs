/*
 * Shows a randomly picked sprite from _gameSprites at start, and again on each OnDown or OnUp.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class AquariumDecoGameMachineDisplay : MonoBehaviour
{
    [SerializeField] private List<Sprite> _gameSprites;
    [SerializeField] private SpriteRenderer _spriteRenderer;

    private void Start()
    {
        SetToRandomSprite();
    }

    private void OnDown()
    {
        SetToRandomSprite();
    }

    private void OnUp()
    {
        SetToRandomSprite();
    }

    private void SetToRandomSprite()
    {
        // With int bounds the max is excluded, so the index runs from 0 to Count - 1. The same
        // sprite can come up twice in a row.
        var randomIndex = UnityEngine.Random.Range(0, _gameSprites.Count);
        _spriteRenderer.sprite = _gameSprites[randomIndex];
    }
}
