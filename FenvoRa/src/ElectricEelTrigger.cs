/*
 * Raises OnEnterBait with the entering collider's transform whenever a 2D trigger contact has a
 * Bait on its object or a parent.
 */
using System;
using UnityEngine;

public class ElectricEelTrigger : MonoBehaviour
{
    public Action<Transform> OnEnterBait;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.GetComponentInParent<Bait>() != null)
            OnEnterBait?.Invoke(other.transform);
    }

}
