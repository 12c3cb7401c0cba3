/*
 * Wraps one fish's info record with its own Guid and loads its sprite once at construction. Every
 * stat property reads the wrapped record on each access, so stats follow that record rather than
 * being copied here.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class AquariumFishData
{
    public readonly Guid id;
    public readonly Sprite fishSprite;
    public readonly Material fishMaterial;
    private Fish.Info fishInfo;
    public float Speed => fishInfo.speed;
    public float RotateSpeed => fishInfo.rotateSpeed;
    public int Capacity => fishInfo.capacity;
    public int fishId => fishInfo.fishId;
    public int FishExp => fishInfo.exp;
    public float Width => fishInfo.collider.rectTransform.sizeDelta.x;
    public float Height => fishInfo.collider.rectTransform.sizeDelta.y;
    public E.FishSize FishSize => fishInfo.size;
    public E.FishType FishType => fishInfo.type;

    /// <summary>
    /// The sprite is looked up by the record's filename only here, so it stays fixed for this
    /// instance's lifetime.
    /// </summary>
    public AquariumFishData(Guid id, Fish.Info info)
    {
        this.id = id;
        fishInfo = info;
        fishSprite = ResourceManager.GetSprite(info.filename);
    }
}
