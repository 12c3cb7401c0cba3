/*
 * Moves a battery object along an upward arc to a target position, one step per frame in a
 * coroutine that Thorwing starts. The flight time comes from the distance, and the arc height
 * comes from the time argument. In the editor, OnValidate fills myTransform and ps from the same
 * object when they are unset.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Battery script attached to each battery object.
/// </summary>
public class Battery : MonoBehaviour
{
    public Transform myTransform;
    public SpriteRenderer bombSprite;
    public ParticleSystem bodyps;
    public Animator bombAnimator;
    public GameObject explosionObject;
    public SpriteRenderer bombLightSprite;
	public ParticleSystem ps;
    public SpriteRenderer lightMaskSprite;

    Coroutine throwing;
    public void Thorwing(Vector3 targetPos, float time, float range)
    {
        StartCoroutine(CoThorwing(targetPos, time, range));
    }
    IEnumerator CoThorwing(Vector3 targetPos, float time , float range)
    {
        var startPos = myTransform.localPosition;
        var deltaPos = new Vector3(targetPos.x,targetPos.y,0)-startPos;
        float rate = 0;
        // flyTime is the Manhattan distance divided by range, so range acts as units per second.
        // From (0,0) to (3,4) with range 3.5, it is 7 / 3.5 = 2 seconds. At zero distance with a
        // frame time above zero, the step is infinite and Clamp01 ends the flight on the first
        // frame.
        float flyTime = ((Mathf.Abs(deltaPos.x) + Mathf.Abs(deltaPos.y))/range);
        Debug.Log("비행 시간 : "+flyTime);
        while (true)
        {   
            
            rate =Mathf.Clamp01( rate+ Time.deltaTime / flyTime);
            
            // The vertical offset is (0.25 − (rate − 0.5)²) × 2 / time. It equals 0 at the start
            // and the end, and 0.5 / time at the midpoint.
            float y = (0.25f-(rate-0.5f)*(rate-0.5f))*(2f/time);
            
            this.transform.localPosition = Vector3.Lerp(startPos,targetPos,rate)+ new Vector3(0,y,0);
            if (rate >= 1)
                break;
            yield return null;
        }
        
    }
    private void OnValidate()
    {
        if (myTransform == null) myTransform = transform;
        if (ps == null) ps = GetComponent<ParticleSystem>();
    }
}
