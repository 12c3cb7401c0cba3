/*
 * Registers two DelayExcute calls, each pairing a check of IsPlayInvenLora on AquariumManager's
 * timer with an action. One stops the particles and the other plays them. OnUp also plays them.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class AquariumDecoUpPlayParticle : MonoBehaviour
{
    [SerializeField] private ParticleSystem _particle;

    private void Start()
    {
        // currLore is computed once, as the start time plus TimeStepInitLoreTime, and both checks
        // test that same value.
        var currLore = Time.time + AquariumManager.Instance.TimeStepInitLoreTime;

        this.DelayExcute(
            () => !AquariumManager.Instance.Timer.IsPlayInvenLora(currLore), 
            () =>
            {
                if (_particle.isPlaying)
                    _particle.Stop();
            });

        this.DelayExcute(
            () => AquariumManager.Instance.Timer.IsPlayInvenLora(currLore), 
            () =>
            {
                _particle.Play();
            });
    }

    private void OnUp()
    {
        _particle.Play();
    }
}
