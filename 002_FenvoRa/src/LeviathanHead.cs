using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LeviathanHead : LeviathanPart
{
    /// <summary>
    /// Assigned in the inspector. These are the other parts that OtherHitRoutine acts on with the
    /// hit power.
    /// </summary>
    [SerializeField]
    private List<LeviathanPart> _others;
    
    public override void Hit(float power, Vector3 hitPosition, bool fromHead = false)
    {
    }

    private IEnumerator OtherHitRoutine(float hitPower)
    {
        return default;
    }

    protected override void Dead()
    {
    }
}
