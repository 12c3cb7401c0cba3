/*
 * Tracks the hit points of one body segment of the boss: hits that pass the base part's dead check
 * lower them, and at zero or below the segment is marked dead and its fins sink.
 */
using DG.Tweening;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.UI;

public class LeviathanBody : LeviathanPart
{
    #region Serialize

    [SerializeField] private Transform[] _finTransforms;
    [SerializeField] private LeviathanBodyDestoryEffect _destoryEffect;

    #endregion
    
    private float _hp;
    
    public LeviathanBodyDestoryEffect DestroyEffect
    {
        get => _destoryEffect;
    }

    public void Init(float hp)
    {
        _hp = hp;
        StartBounceIdle();
    }
    
    public override void Hit(float power, Vector3 hitPosition, bool fromHead = false)
    {
        base.Hit(power, hitPosition, fromHead);
    }

    protected override void Dead()
    {
        SetToDead();
        // The fins drop off.
        foreach (var fin in _finTransforms)
            fin.DOLocalMoveY(fin.localPosition.y - 2f, 1f);
    }

    protected override void Damage(float power)
    {
        // With hp 100, two hits of 60 leave 40 and then -20, so the second hit kills.
        _hp -= power;
        if (_hp <= 0f)
            Dead();
    }
}
