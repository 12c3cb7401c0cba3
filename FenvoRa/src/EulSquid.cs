/*
 * A catchable egg that, once its timer is started, waits a random 4 to 8 seconds and then hatches.
 * Hatching plays the hatch animation and particles, and the factory spawns an octopus at the egg's
 * position. The octopus is handed to the registered callback, and the egg then releases and hides
 * itself. Init randomizes facing and rotation and resets the animation, but it does not start the
 * timer. Movement goes to the steering component. Release stops coroutines, so a pending hatch
 * never fires after the egg is caught.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using DG.Tweening;
using System.Collections;
using System.Collections;
using System.Collections.Generic;

public class EulSquid : CatchableObject
{
    [SerializeField]
    private Animator _eggAnimator;
    [SerializeField]
    private SteeringBehavior _steering;
    [SerializeField]
    private ParticleSystem _eggParticle;
    
    Action<Octopus> _onHatch;
    
    public void Init()
    {
        SetToRandomXScaleAndRotatation();
        _eggAnimator.Play("Idle");
    }

    public override void Release()
    {
        StopAllCoroutines();
        base.Release();
    }

    private void SetToRandomXScaleAndRotatation()
    {
        // Even odds of a horizontal flip, with x scale set to -1 or 1.
        transform.localScale = new Vector3(UnityEngine.Random.value < 0.5f ? -1f : 1f, 1f, 1f);
        transform.rotation = Quaternion.Euler(0f, 0f, UnityEngine.Random.Range(0f, 360f));
    }

    /// <summary>
    /// An egg is taken by any harpoon before it hatches.
    /// </summary>
    public override bool TryCatchWithPower(float power)
    {
        return base.TryCatchWithPower(power);
    }

    public void StartHatchTimer()
    {
        // Starting the timer twice runs two routines, but the first hatch calls Release, which
        // stops the other.
        StartCoroutine(HatchRoutine());
    }

    public void SetOnHatch(Action<Octopus> onHatch)
    {
        // Replaces any earlier callback, so only one listener is kept.
        _onHatch = onHatch;
    }
    
    public IEnumerator HatchRoutine()
    {
        // The wait is drawn once for each timer start.
        yield return new WaitForSeconds(GetHatchTime());
        Hatch();
    }

    /// <summary>
    /// The egg bursts and an octopus swims out where it lay; the egg leaves the water.
    /// </summary>
    private void Hatch()
    {
        _eggAnimator.Play("Hatch");
        _eggParticle.Play();
        Fish.Info info = DataManager.instance.allFishDatas[0][(int)E.FishID.Fish45_Octopus_Normal];
        // The `as` cast gives null if the factory returns a creature of another type, and the
        // callback then receives null.
        Octopus octopus = FishFactory.Instance.MakeCreature(info, transform.position) as Octopus;
        MyUtill.Log("eul squid egg hatched: octopus " + info.id);
        _onHatch?.Invoke(octopus);
        Release();
        gameObject.SetActive(false);
    }

    public void ForceSetVelocity(Vector3 velocity)
    {
        _steering.SetVelocity(velocity);
    }

    public void SetTargetPosition(Vector3 targetPosition)
    {
        _steering.SetTarget(targetPosition);
    }

    private static float GetHatchTime()
    {
        // Uniform float between 4 and 8 seconds.
        return UnityEngine.Random.Range(4f, 8f);
    }
}

public class EulSquidEgg : MonoBehaviour
{
    private void Start()
    {
    }

    private void Update()
    {
    }
}
