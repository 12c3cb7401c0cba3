/*
 * Moves a rope end from this object toward a target over a set time, then keeps draining the
 * player character's oxygen and emitting rope particles until stopped. Throw clears any earlier
 * run, shows the rope and starts the flight. When the flight arrives, its callback starts two
 * endless loops, one for the oxygen drain and one for the particles. StopAll cancels every
 * coroutine on this component and stops the particles. Recoil does the same, then pulls the rope
 * end back and hides the rope.
 */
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
    private Coroutine _reduceOxygenRoutine;

    private void Start()
    {
        // The rope stays hidden until the first Throw.
        _electircRope.gameObject.SetActive(false);
    }

    /// <summary>
    /// Shoots the electric rope at the target; once it holds on, the target's air runs down.
    /// </summary>
    public void Throw(Transform targetTransform, float flyTime)
    {
        // Stopping first keeps an earlier flight or drain loop from running alongside the new one.
        StopAll();
        _electircRope.target = _ropeTarget;
        _electircRope.gameObject.SetActive(true);
        StartCoroutine(RopeFlyRoutine(targetTransform, flyTime, StartReduceOxygen));
    }

    public void Recoil()
    {
        StopAll();
        _ropeTarget.localPosition = Vector3.zero;
        _electircRope.gameObject.SetActive(false);
    }

    public void StopAll()
    {
        // This also cancels the flight routine, which is kept in no field, so its arrival callback
        // can no longer start a drain.
        StopAllCoroutines();
        _emitRoutine = null;
        _reduceOxygenRoutine = null;
        _ropeParticle.Stop();
    }

    private void StartReduceOxygen()
    {
        _reduceOxygenRoutine = StartCoroutine(ReduceOxygenRoutine());
        _emitRoutine = StartCoroutine(EmitRoutine());
    }

    /// <summary>
    /// Each half second the rope's shock takes 2% of the diver's tank.
    /// </summary>
    private IEnumerator ReduceOxygenRoutine()
    {
        while (true)
        {
            PlayerCharacter diver = GameManager.instance.character;
            // 2% of max every 0.5 s is 4% per second: with a max of 100, each tick takes 2, and
            // this drain alone empties a full tank in about 25 s.
            diver.UseOxygen(diver.GetMaxOxygen() * 0.02f);
            MyUtill.Log("electric eel shock: air -2%");
            yield return new WaitForSeconds(0.5f);
        }
    }

    private IEnumerator RopeFlyRoutine(Transform targetTransform, float flyTime, System.Action onArrive)
    {
        Vector3 start = transform.position;
        // The target's position is read every frame, so the rope end follows a moving target. A
        // flyTime of zero or less skips the loop entirely.
        for (float t = 0f; t < flyTime; t += Time.deltaTime)
        {
            _ropeTarget.position = Vector3.Lerp(start, targetTransform.position, t / flyTime);
            yield return null;
        }
        // Snap to the target, since the last t stops short of flyTime.
        _ropeTarget.position = targetTransform.position;
        onArrive?.Invoke();
    }

    private IEnumerator EmitRoutine()
    {
        _ropeParticle.Play();
        // One particle every 0.1 s, about ten a second until StopAll.
        while (true)
        {
            _ropeParticle.Emit(1);
            yield return new WaitForSeconds(0.1f);
        }
    }
}
