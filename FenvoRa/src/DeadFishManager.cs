/*
 * Spawns the dead fish in deadFishList one by one, in a column ahead of the FishManager position,
 * then waits until all are finished. Each DeadFish gets its spawned object, a waypoint at the
 * target and movement values; an entry with no source object is marked finished at once. The
 * coroutine then polls finDeadFish on every entry every 0.2 seconds and ends once all are set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using static Fish;

public class DeadFishManager : MonoBehaviour {

	public GameObject srcDeadFishObject;
	public List<DeadFish> deadFishList;
	public Transform makeTransform;

    /// <summary>
    /// Stopping by name first makes a second call restart the sequence instead of running two at
    /// once; string-based StopCoroutine only affects coroutines started by name.
    /// </summary>
    public void SetDeadFishs()
    {
        StopCoroutine("CoSetDeadFishs");
        StartCoroutine("CoSetDeadFishs");
    }

    IEnumerator CoSetDeadFishs()
	{
        yield return null;

        Vector3 targetPos = FishManager.instance.transform.position;
        Vector3 pos = Vector3.zero;
        float deviation = 70.0f;
        // Example: with 4 fish and target z 0, overPos is 140, so the fish spawn at z 140, 70, 0
        // and -70, spaced 70 apart.
        float overPos = targetPos.z + (deviation * (this.deadFishList.Count * 0.5f));
       
		for(int i=0;i<this.deadFishList.Count;++i)
        {
            pos.x = UnityEngine.Random.Range(-8.0f, 8.0f);
            pos.z = overPos - (deviation * i);
            // Higher-level fish spawn higher: level 2 sits at y 2.7.
            pos.y = 2.0f + (this.deadFishList[i].level * 0.35f);

            if (this.deadFishList[i].srcFishObject == null)
            {
                this.deadFishList[i].finDeadFish = true;
                continue;
            }

            GameObject fish = Instantiate(this.deadFishList[i].srcFishObject, this.makeTransform);
            fish.name = this.deadFishList[i].srcFishObject.name;
            this.deadFishList[i].fishObject = fish;
            fish.transform.localPosition = pos;
            this.deadFishList[i].wayPointTr.position = targetPos;
            this.deadFishList[i].wayDest = true;
            this.deadFishList[i].isLanding = true;
            this.deadFishList[i].viewDeadFishTr = fish.transform;
            this.deadFishList[i].distance = Vector3.Distance(this.deadFishList[i].viewDeadFishTr.position, targetPos);
            this.deadFishList[i].moveSpeed = 15.0f;
            fish.transform.LookAt(this.deadFishList[i].wayPointTr); 
            yield return new WaitForSeconds(0.2f);
        }

        while (true)
        {
            int count = 0;
            for (int i = 0; i < this.deadFishList.Count; ++i)
            {
                if (this.deadFishList[i].finDeadFish)
                {
                    count++;
                }
            }

            if (count >= this.deadFishList.Count)
            {
                break;
            }

            yield return new WaitForSeconds(0.2f);
        }

        yield return null;
    }
}
