using UnityEngine;
using System.Collections;

/// <summary>
/// Bait script attached to each bait object.
/// </summary>
public class Bait : MonoBehaviour
{
    public Transform myTransform;
    public ParticleSystem ps;

    [SerializeField] Collider2D _collider;

    Coroutine attact;
    /// <summary>
    /// The collider is disabled for the flight and never re-enabled here.
    /// </summary>
    public void Attact(Vector3 targetPos, float time , float range = 3.5f)
    {
        _collider.enabled = false;
        StartCoroutine(CoAttract(targetPos,time,range));
    }
    IEnumerator CoAttract(Vector3 targetPos, float time , float range= 3.5f)
    {
        var startPos = myTransform.localPosition;
        var deltaPos = new Vector3(targetPos.x,targetPos.y,0)-startPos;
        float rate = 0;
        // Flight time is the Manhattan distance divided by range. For example, a delta of (3, 4)
        // with range 3.5 gives 2 seconds. A zero delta gives 0/0, which is NaN.
        float flyTime = ((Mathf.Abs(deltaPos.x) + Mathf.Abs(deltaPos.y))/range);
        Debug.Log("비행 시간 : "+flyTime);
        while (true)
        {   
            rate =Mathf.Clamp01( rate+ Time.deltaTime / flyTime);
            
            // A parabola offset that is zero at the ends and largest at the midpoint: (0.25 × 2 /
            // time) when rate is 0.5. So the object arcs upward from the straight line and lands
            // on the target, and a smaller time makes a larger offset.
            float y = (0.25f-(rate-0.5f)*(rate-0.5f))*(2f/time);
            
            // targetPos is lerped with its own z, even though deltaPos ignores z when timing the
            // flight.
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
