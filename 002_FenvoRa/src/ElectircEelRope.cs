using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ElectircEelRope : MonoBehaviour
{
    [SerializeField]
    private Rope _electircRope;
    [SerializeField]
    private Transform _ropeTarget;
    [SerializeField]
    private ParticleSystem _ropeParticle;

    private Coroutine _emitRoutine;
    /// <summary>
    /// Handles to running coroutines, held so that a later call can stop that specific routine.
    /// </summary>
    private Coroutine _reduceOxygenRoutine;

    private void Start()
    {
    }

    public void Throw(Transform targetTransform, float flyTime)
    {
    }

    public void Recoil()
    {
    }

    public void StopAll()
    {
    }

    private void StartReduceOxygen()
    {
    }

    private IEnumerator ReduceOxygenRoutine()
    {
        return null;
    }

    /// <summary>
    /// onArrive is a caller-supplied callback tied to the rope reaching targetTransform within
    /// flyTime.
    /// </summary>
    private IEnumerator RopeFlyRoutine(Transform targetTransform, float flyTime, System.Action onArrive)
    {
        return null;
    }

    private IEnumerator EmitRoutine()
    {
        return null;
    }
}
