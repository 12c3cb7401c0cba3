/*
 * Spawns a pooled boss-bubble effect under this object and has its bubble trail follow a given
 * path at _pathFollowSpeed. The effect spins one full turn over the path's duration. Emit only
 * starts the coroutine. When the trail clears, the effect goes back to the pool only if the player
 * is far from the player range's centre.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class LeviathanBubbleEffect : MonoBehaviour
{
    [SerializeField]
    private float _pathFollowSpeed;
    [SerializeField]
    private float _freq;
    [SerializeField]
    private float _randomRadius;

    private float _lastEmitTime;

    public void Emit( Vector3[] path )
        => StartCoroutine( BubblesRoutine( path ) );

    IEnumerator BubblesRoutine( Vector3[] path )
    {
        var pooledObj = R.S.Pool.SpawnVfx("VFX_Bubble_Boss", transform, transform.localPosition);
        var trail = pooledObj.GetComponent<BubbleTrail<Vector3>>();

        void OnClear()
        {
            // The limit is the camera's aspect ratio in world units; nearer than that, the effect
            // stays spawned.
            if(Vector2.Distance(R.S.Camera.PlayerRange().Center, PlayerCharacter.instance.transform.position) > R.S.Camera.aspectRatio)
                R.S.Pool.Despawn(pooledObj);
        }

        trail.Iterator = new PathEmitIterator( path, _pathFollowSpeed );
        trail.Iterator.SetClear( OnClear );
        trail.Initialize();

        // A -360 degree turn with FastBeyond360 makes one full clockwise spin, matching the path
        // duration at a linear rate.
        pooledObj.transform.DORotate( new Vector3( 0, 0, -360 ), trail.Iterator.GetPathDuration(),
                                      RotateMode.FastBeyond360 )
                .SetEase( Ease.Linear );

        yield return null;
    }
}
