/*
 * Hides the particle object at start, waits a random 2 to 4 seconds, then shows it and plays it,
 * so copies of this deco start at different times.
 */
using System;
using System.Collections;
using UnityEngine;
using Random = UnityEngine.Random;

public class AquariumDecoMountainExploder : MonoBehaviour
{
    [SerializeField] private ParticleSystem _particleSystem;

    private void Start()
    {
        StartCoroutine(Routine());
    }

    private IEnumerator Routine()
    {
        _particleSystem.gameObject.SetActive(false);
        var randomStartTime = UnityEngine.Random.Range(2f, 4f);
        yield return new WaitForSeconds(randomStartTime);
        
        _particleSystem.gameObject.SetActive(true);
        _particleSystem.Play();
    }
}
