/*
 * Lays out and scales the collection pages of a horizontal scroll view. SetItems or SetList stores
 * the cell data and calls Init, which shows one item object per entry and places them on a
 * 200-unit grid. Update eases slow scrolling toward the nearest pivot and scales and sorts items
 * by their distance from it. NextPage and PrevPage move the current index relative to the spot
 * cell's stage and report it through refreshAction.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIScrollSnap_Collection : MonoBehaviour
{
    public UnityEngine.UI.ScrollRect scrollRect;
    public CanvasGroup backgroundGroup;

    public ParticleSystem twinkleParticle;
    public List<UIItem_Collection> itemList; // itemCount값과 일치해야 합니다..

    /// <summary>
    /// The default of 4 is replaced by Init.
    /// </summary>
    private int itemCount = 4; // 원본 스크립트의 arr.Length 역할
    private float[] itemPoints;                                      //각 페이지의 pivot 위치
    private int currentItemIndex;                                    //선택한 페이지
    /// <summary>
    /// Snapping starts only when the scroll moves slower than this speed, in units of
    /// ScrollRect.velocity.
    /// </summary>
    private float snapSensitivity = 4;

    /// <summary>
    /// Stored as a percentage: it is multiplied by 100 when set and divided by 100 when used.
    /// </summary>
    private float targetPos = 100;

    public System.Action<int> refreshAction;


    public AnimationCurve sizeCurve;
    public AnimationCurve distanceCurve;

    /// <summary>
    /// Items at or beyond count are hidden. Each item is placed at x = 195 + index * 200 and y =
    /// 325. When count is at most 5, the fifth item (index 4) sits at 95 + 800 = 895 instead of
    /// 995.
    /// </summary>
    public void Init(int count)
    {
        this.itemCount = count;

        for (int index = 0; index < this.itemList.Count; index++)
        {
            this.itemList[index].gameObject.SetActive(index < this.itemCount);

            if (itemCount <= 5 && index == 4)
                this.itemList[index].transform.localPosition = new Vector2(95 + (index * 200), 350 - 25);
            else
                this.itemList[index].transform.localPosition = new Vector2(195 + (index * 200), 350 - 25);
        }
    }

    private void Update()
    {
        // Update does no work until itemPoints has been filled with pivots.
        if (itemPoints == null)
            return;

        // 2. Set snapping behaviour
        int nearestIndex = FindNearest(scrollRect.normalizedPosition.x, this.itemPoints);
        if (nearestIndex >= 0) // (nearestIndex >= 0)아이템이 0개라면 -1이 나온다.
        {
            // Velocity must be nonzero and below snapSensitivity. Once that holds, the movement is
            // stopped and x steps toward the target by at most Time.deltaTime per frame.
            if (scrollRect.velocity.x != 0 && scrollRect.velocity.magnitude < snapSensitivity)
            {
                scrollRect.StopMovement();
                targetPos = this.itemPoints[nearestIndex] * 100;

                scrollRect.normalizedPosition = new Vector2(Mathf.MoveTowards(scrollRect.normalizedPosition.x, (targetPos / 100), Time.deltaTime * 1f), (100f - scrollRect.normalizedPosition.y) / 100f);
            }

            //배경 반짝이
            Vector2 easedPositionForBG = new Vector2(50, 0);
            // With x fixed at 50, the offset works out to (50 - 50) * 20 = 0.
            backgroundGroup.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2((easedPositionForBG.x - 50) * 20, 0);

            //For Soft scale and Graying off
            for (int index = 0; index < itemList.Count; index++)
            {
                // Empty items keep their scale and sorting order.
                if (itemList[index].isEmpty)
                    continue;

                float distance = Mathf.Abs(scrollRect.normalizedPosition.x - itemPoints[index]);
                float easedScale = sizeCurve.Evaluate(distance);
                itemList[index].transform.localScale = new Vector3(easedScale, easedScale, 1);

                float easedDistance = distanceCurve.Evaluate(distance);
                // A distanceCurve value of 0.3 gives sortingOrder 10 + 3 = 13.
                itemList[index].imgBack.sortingOrder = 10 + (Mathf.RoundToInt(easedDistance * 10));
            }
        }
    }


    private static int FindNearest(float f, float[] array)
    {
        return 0;
    }


    public void StartTwinkle()
    {
    }

    public void StopTwinkle()
    {
    }

    public void OnDrag_Start()
    {
    }

    public void OnDrag_End()
    {
    }

    // Unity uGUI Event Listener에 의해서 호출됨. Snap 조작 직접 구현했으니, 이제 실시간 계산에 자연스럽지 않을수 있음.
    public void OnValueChanged_ForTest(Vector2 pos)
    {
    }


    /// <summary>
    /// 아이템 리스트 내용이 변경되었을 때, 인게임 오브젝트를 동 기화 시킴.
    /// </summary>
    private void Refresh()
    {
    }

    // 일단 필요 없어서 배려 안함.
    public int GetCurrentItemIndex()
    {
        return -1;
    }

    private void OnValidate()
    {
    }

    public CollectionCell spotCell;
    public float scrollPlateSpace = 4000f;
    public List<ScrollSnapCell> items = new List<ScrollSnapCell>();

    public void SetList(List<CollectionStageSelectCellData> list)
    {
        // The `as` cast turns any entry that is not a ScrollSnapCell into null.
        SetItems(list.ConvertAll(x => x as ScrollSnapCell));
    }

    public void SetItems(List<ScrollSnapCell> list)
    {
        items = list;
        Init(list.Count);
    }

    public void MoveToCellIdx(int idx)
    {
        // The index is clamped to the valid range. For example, with 5 items, 7 becomes 4 and -2
        // becomes 0; with no items, the range is just 0.
        currentItemIndex = Mathf.Clamp(idx, 0, Mathf.Max(itemCount - 1, 0));
    }

    public void NextPage()
    {
        // When the spot stage is missing, SpotPage gives -1, so NextPage goes to 0. PrevPage's -2
        // is also clamped to 0.
        MoveToCellIdx(SpotPage() + 1);
        refreshAction?.Invoke(currentItemIndex);
    }

    public void PrevPage()
    {
        MoveToCellIdx(SpotPage() - 1);
        refreshAction?.Invoke(currentItemIndex);
    }

    // The page of the stage the spot cell shows (-1 when it is not in the list).
    private int SpotPage()
    {
        // Every entry is cast to CollectionStageSelectCellData, so each entry must be of that
        // type.
        return items.FindIndex(x => ((CollectionStageSelectCellData)x).Data.id == spotCell.stageId);
    }

    public void MoveByOffset(float offset, Action onComplete)
    {
        RectTransform content = scrollRect.content;
        // The tween moves the content's y by offset over 0.3 s. onComplete is invoked directly, so
        // it must not be null.
        content.DOAnchorPosY(content.anchoredPosition.y + offset, 0.3f).OnComplete(() => onComplete());
    }
}
