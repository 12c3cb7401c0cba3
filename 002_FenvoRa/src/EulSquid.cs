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
    
    /// <summary>
    /// In the code shown, this is assigned only through SetOnHatch.
    /// </summary>
    Action<Octopus> _onHatch;
    
    public void Init()
    { 
    }

    public override void Release()
    {
    }

    private void SetToRandomXScaleAndRotatation()
    {
    }

    public override bool TryCatchWithPower(float power)
    {
        return false;
    }

    public void StartHatchTimer()
    {
    }

    /// <summary>
    /// Plain assignment replaces any previous callback rather than adding to it, and passing null
    /// clears it.
    /// </summary>
    public void SetOnHatch(Action<Octopus> onHatch)
    {
        _onHatch = onHatch;
    }
    
    public IEnumerator HatchRoutine()
    {
        return null;
    }

    private void Hatch()
    {
    }

    public void ForceSetVelocity(Vector3 velocity)
    {
    }

    public void SetTargetPosition(Vector3 targetPosition)
    {
    }

    /// <summary>
    /// Being static, it reads no instance state, so every egg gets its hatch time by the same rule.
    /// </summary>
    private static float GetHatchTime()
    {
        return 0;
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
