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
    
    /// <summary>
    /// The head takes no damage of its own: the blow runs down the body to the other parts.
    /// </summary>
    public override void Hit(float power, Vector3 hitPosition, bool fromHead = false)
    {
        if (IsDead())
            return;
        base.Hit(power, hitPosition, fromHead);
        StartCoroutine(OtherHitRoutine(power));
    }

    private IEnumerator OtherHitRoutine(float hitPower)
    {
        foreach (var other in _others)
        {
            if (other.IsDead())
                continue;
            other.Hit(hitPower, other.transform.position, true);
            yield return new WaitForSeconds(0.1f);
        }
    }

    protected override void Dead()
    {
        SetToDead(false);
    }
}
