/*
 * Turns a horizontal ScrollRect into a picker over the UIItem_Harpoon children of its content.
 * Init gathers those children, sets the spacing and content width from the screen width, and gives
 * each item an evenly spaced normalized scroll position. Every frame, Update maps
 * horizontalNormalizedPosition to the nearest of those positions. When the nearest item changes,
 * it raises refreshAction and calls Refresh, which saves the index to DataManager's local data,
 * shows or hides the background and enlarges the chosen item. The drag handlers rescale items, and
 * on drag end they re-raise the refresh for the current index.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 작살, 배경, 피싱 포인트와 같은 전체 UI 관련 업그레이드 아이템 UI 클래스
public class UIScrollSnap_Harpoon : MonoBehaviour
{
    public ScrollRect scrollRect;
    public CanvasGroup backgroundGroup;
    public List<UIItem_Harpoon> itemList;

    private float[] itemPoints;
    private int currentItemIndex;
    private float snapSensitivity = 5f;
    private float targetPos;

    public Action<int> refreshAction;

		// Unity 기본 함수
    private void Awake()
    {
        Init();
    }

    public void Init()
    {
        scrollRect.horizontal = true;

        // The list is cleared first, so a repeated Init rebuilds it from the content's children
        // instead of appending duplicates.
        itemList.Clear();

        foreach (Transform t in scrollRect.content.transform)
        {
            if (t.GetComponent<UIItem_Harpoon>())
            {
                itemList.Add(t.GetComponent<UIItem_Harpoon>());
            }
        }
        // Spacing and content width both use a quarter of the screen width per gap: with 5 items
        // on a 1080-wide screen, spacing is 270 and width is 270 * 4 = 1080.
        scrollRect.content.GetComponent<HorizontalLayoutGroup>().spacing = Screen.width * 0.25f;
        scrollRect.content.sizeDelta = new Vector2(Screen.width * 0.25f * (itemList.Count - 1), 0f);
        // -1 matches no item, so the first Update always raises refreshAction and Refresh.
        currentItemIndex = -1;
        itemPoints = new float[itemList.Count];
        for (int i = 0; i < itemList.Count; i++)
        {
            // Item i gets i / (n - 1), so 5 items get the points 0, 0.25, 0.5, 0.75 and 1, running
            // from the left end of the scroll to the right end.
            itemPoints[i] = i / (float)(itemList.Count - 1);
            Debug.LogFormat("{0}://Initialized...{1}", MyUtill.GetTime(), itemPoints[i]);
        }
    }

    private void Update()
    {
        // The nearest-item tracking runs in the editor and in built players while playing.
        if (Application.isEditor == true || Application.isPlaying == true)
        {
            if (currentItemIndex != FindNearest(scrollRect.horizontalNormalizedPosition, itemPoints))
            {
                currentItemIndex = FindNearest(scrollRect.horizontalNormalizedPosition, itemPoints);
                refreshAction?.Invoke(currentItemIndex);
                Refresh();
            }
        }
    }

    /// <summary>
    /// Linear scan for the index whose value is closest to f. The strict comparison keeps the lower
    /// index on ties, and an empty array gives 0. With the points above, f = 0.6 is 0.1 from 0.5
    /// and 0.15 from 0.75, so the result is 2.
    /// </summary>
    private int FindNearest(float f, float[] array)
    {
        int nearest = 0;
        float minDistance = float.MaxValue;
        for (int i = 0; i < array.Length; ++i)
        {
            float distance = Mathf.Abs(array[i] - f);
            if (distance < minDistance)
            {
                minDistance = distance;
                nearest = i;
            }
        }

        return nearest;
    }

    // UI-ScrollRect OnValueChanged(Vector2) Editor
    public void OnDrag_Start()
    {
        Debug.LogFormat("{0}://Drag_Start {1}", MyUtill.GetTime(), currentItemIndex);
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].transform.localScale = Vector3.one * 0.8f;
        }
        // currentItemIndex must be a valid index here.
        itemList[currentItemIndex].transform.localScale = Vector3.one * 0.9f;
    }

    // UI-ScrollRect OnEndDrag Editor
    public void OnDrag_End()
    {
        Debug.LogFormat("{0}::Drag_End {1} {2} {3}", MyUtill.GetTime(), scrollRect.horizontalNormalizedPosition, currentItemIndex, itemPoints[currentItemIndex]);
        targetPos = itemPoints[currentItemIndex];
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].transform.localScale = Vector3.one * 0.8f;
        }
        // The refresh is raised again even if the index did not change, so listeners and the saved
        // index are reapplied after every drag.
        refreshAction?.Invoke(currentItemIndex);
        Refresh();
    }

    public void OnValueChanged_ForTest(Vector2 pos)
    {
        for (int i = 0; i < itemList.Count; i++)
        {
            itemList[i].transform.localScale = Vector3.one * 0.8f;
        }

        // The current item gets the middle scale of 0.9 while the others drop to 0.8.
        itemList[currentItemIndex].transform.localScale = Vector3.one * 0.9f;
    }

    private void Refresh()
    {
        // The selection is written into the saved harpoon info on each refresh, so the stored
        // choice always follows the scroll position.
        DataManager.instance.localData.HarpoonInfo.CurrentHarpoonIndex = currentItemIndex;
        // The background is hidden only for the first item and fully shown for every other index.
        backgroundGroup.alpha = currentItemIndex == 0 ? 0f : 1f;

        for (int i = 0; i < itemList.Count; i++)
        {
            if (i == currentItemIndex)
            {
                // The selected item is restored to full scale and the rest go to 0.8, which
                // replaces the 0.9 scale set during a drag.
                itemList[i].transform.localScale = Vector3.one;
            }
            else
            {
                itemList[i].transform.localScale = Vector3.one * 0.8f;
            }
        }
    }

    public int GetCurrentItemIndex()
    {
        // Returns -1 until the first Update has picked an item.
        return currentItemIndex;
    }

    private void OnValidate()
    {
    }
}
