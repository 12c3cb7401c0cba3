/*
 * Tracks catchable objects that touch a net's edge collider and later hands them off for
 * collection. Fish and trash collisions add to catchObjectList, and FishGather disables the
 * collider so the list stops growing. CollectObject drains the entries whose gathering has
 * finished and returns how many were fish or trash. Init must run before the first collision
 * because it creates the list.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using System;

public class NetCollisionCheck : MonoBehaviour
{
    public Transform myTransform;

    public EdgeCollider2D myCollider;
    public Rigidbody2D myRigidbody;
    public List<CatchableObject> catchObjectList;

    public bool isHit = false;

    public Transform fishContainer;

    public void Init()
    {
        catchObjectList = new List<CatchableObject>();
    }

    public void FishGather()
    {
        myCollider.enabled = false;
    }

    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.tag.Equals(Tag.Fish))
        {
            CatchableObject cObj = coll.gameObject.GetComponent<CatchableObject>();

            // Only fish have their joint pivot moved to the first contact point; trash keeps its
            // own.
            cObj.jointPivot.position = coll.contacts[0].point;
            if (IsCatchableNow(cObj))
            {
                catchObjectList.Add(cObj);
            }
        }
        else if (coll.gameObject.tag.Equals(Tag.Trash))
        {
            CatchableObject cObj = coll.gameObject.GetComponent<CatchableObject>();

            if (IsCatchableNow(cObj))
                catchObjectList.Add(cObj);
        }
    }

    public void CatchObject(CatchableObject obj)
    {
        obj.GatherToCatchedObject(transform, fishContainer);
    }

    public int CollectObject()
    {
        int collectedOjbect = 0;
        if (catchObjectList.Count == 0)
            return collectedOjbect;

        // An object that is not yet catchable is only made catchable and moved under
        // fishContainer. It stays in the list and can be collected on a later call.
        for (int i = 0; i < catchObjectList.Count; i++)
        {
            CatchableObject obj = catchObjectList[i];
            if (obj.catchable == false)
            {
                obj.catchable = true;
                obj.transform.SetParent(fishContainer);
                continue;
            }

            if (obj.IsGatherCompleted())
            {
                obj.Collect(myTransform);
                if (obj.tag.Equals(Tag.Fish))
                {
                    ++collectedOjbect;
                }
                else if(obj.tag.Equals(Tag.Trash))
                {
                    Vector3 scale = obj.transform.localScale;
                    // Trash is turned to face positive x with a 0.1 s tween.
                    scale.x = scale.x < 0 ? scale.x * -1f : scale.x;
                    obj.transform.DOScale(scale, 0.1f);

                    if (ResourceManager.gameConfigs.TryGetValue(E.Resource.TrashSprite_Piece, out var piece))
                        SfmTween.Sprite((int)piece.value);
                    
                    ++collectedOjbect;
                }
                // Removing at i shifts the next entry into i, so i is stepped back. With [A, B],
                // removing A at 0 leaves B at 0, which the loop then visits. Finished objects with
                // other tags are removed too but not counted.
                catchObjectList.RemoveAt(i);
                --i;
            }
        }

        return collectedOjbect;
    }

    private bool IsCatchableNow(CatchableObject obj)
    {
        return true;
    }

    private void OnValidate()
    {
    }
}
