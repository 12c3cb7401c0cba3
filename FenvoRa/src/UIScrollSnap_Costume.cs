using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Snapping carousel for costume items; unlike the collection carousel it scales every item and
/// sets no sorting order.
/// </summary>
public class UIScrollSnap_Costume : MonoBehaviour
{
    public ScrollRect scrollRect;
    public CanvasGroup backgroundGroup;

    public ParticleSystem twinkleParticle;
    public List<UIItem_Costume> itemList; // itemCount값과 일치해야 합니다..
    
    private int itemCount = 4; // 원본 스크립트의 arr.Length 역할
    private float[] itemPoints;                                      //각 페이지의 pivot 위치
    private int currentItemIndex;                                    //선택한 페이지
    private float snapSensitivity = 4;

    private float targetPos = 100;

    public Action<int> refreshAction;


    public AnimationCurve sizeCurve;

    public void Init(int count)
    {
        this.itemCount = count;

        for (int index = 0; index < this.itemList.Count; index++)
        {
            // Items past count are only hidden, not repositioned.
            this.itemList[index].gameObject.SetActive(index < this.itemCount);
        }

        Refresh();
    }

    private void Update()
    {
        if (itemPoints == null)
            return;

        // 2. Set snapping behaviour
        int nearestIndex = FindNearest(scrollRect.normalizedPosition.x, this.itemPoints);
        if (nearestIndex >= 0) // (nearestIndex >= 0)아이템이 0개라면 -1이 나온다.
        {
            // Snapping starts only once the drag has slowed below snapSensitivity while still
            // moving horizontally.
            if (scrollRect.velocity.x != 0 && scrollRect.velocity.magnitude < snapSensitivity)
            {
                scrollRect.StopMovement();
                targetPos = this.itemPoints[nearestIndex] * 100;

                scrollRect.normalizedPosition = new Vector2(Mathf.MoveTowards(scrollRect.normalizedPosition.x, (targetPos / 100), Time.deltaTime * 1f), (100f - scrollRect.normalizedPosition.y) / 100f);
            }

            //For Soft scale and Graying off
            for (int index = 0; index < itemList.Count; index++)
            {
                // Every list entry is indexed into itemPoints, so itemPoints must be at least as
                // long as itemList.
                float distance = Mathf.Abs(scrollRect.normalizedPosition.x - itemPoints[index]);
                float easedScale = sizeCurve.Evaluate(distance);
                itemList[index].transform.localScale = new Vector3(easedScale, easedScale, 1);
            }
        }
    }



    private int FindNearest(float f, float[] array)
    {
        int nearest = -1;
        for (int index = 0; index < array.Length; index++)
        {
            if (nearest < 0 || Mathf.Abs(array[index] - f) < Mathf.Abs(array[nearest] - f))
                nearest = index;
        }
        return nearest;
    }



    public void OnDrag_Start()
    {
        twinkleParticle.Stop();
    }

    /// <summary>
    /// The item nearest to where the drag ended becomes the current one.
    /// </summary>
    public void OnDrag_End()
    {
        currentItemIndex = Mathf.Max(0, FindNearest(scrollRect.normalizedPosition.x, itemPoints));
        targetPos = itemPoints[currentItemIndex] * 100;
        twinkleParticle.Play();
        Refresh();
    }

    // Unity uGUI Event Listener에 의해서 호출됨. Snap 조작 직접 구현했으니, 이제 실시간 계산에 자연스럽지 않을수 있음.
    public void OnValueChanged_ForTest(Vector2 pos)
    {
        backgroundGroup.alpha = 1f - Mathf.Abs(pos.x - targetPos / 100);
    }


    /// <summary>
    /// 아이템 리스트 내용이 변경되었을 때, 인게임 오브젝트를 동 기화 시킴.
    /// </summary>
    private void Refresh()
    {
        // Each page's pivot sits evenly between 0 and 1 of the scroll; every list entry gets one.
        itemPoints = new float[Mathf.Max(itemCount, itemList.Count)];
        for (int index = 0; index < itemPoints.Length; index++)
            itemPoints[index] = itemCount > 1 ? (float)index / (itemCount - 1) : 0f;

        refreshAction?.Invoke(currentItemIndex);
    }

    // 일단 필요 없어서 배려 안함.
    public int GetCurrentItemIndex()
    {
        return -1;
    }

    private void OnValidate()
    {
        itemList = new List<UIItem_Costume>(scrollRect.content.GetComponentsInChildren<UIItem_Costume>());
    }
}
