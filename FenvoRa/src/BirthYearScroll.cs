/*
 * Drives the birth year picker. It fills the loop scroll with one cell per year, from 1903 up to
 * the current year. Once scrolling slows and no button is held, it tweens the best matched cell
 * toward a fixed point below the scroll's origin and records that cell's year as the selection.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class BirthYearScroll : MonoBehaviour {
    /// <summary>
    /// Returns the stored value, the year that was last snapped.
    /// </summary>
    public int CurrSelectedYear => _currYear;

    [SerializeField] private SUILoopScroll _scroll;
    [SerializeField] private ScrollRect _scrollRect;
    private const int MIN_YEAR = 1903;
    private const int START_SHOW_YEAR = 1995;
    private bool _snappingNow;

    private List<YearScrollCellData> _cellDatas;

    private int _currYear;


    private void Start() {
        _cellDatas = GetYearDatas();
        _scroll.SetData(_cellDatas);
        _scroll.RefreshAllShownItem();
    }

   
   
    
    void LateUpdate() {
        if(_snappingNow) return;

        // Snapping starts only when the vertical speed is within ±350 and the primary mouse button
        // is up, so the tween does not start during a drag.
        if(_scrollRect.velocity.y is > -350f and < 350f && !TouchNow()) {
            var cell = _scroll.BestMatchedCell;
            if(cell is null) return;

            // The target offset scales with screen height. At 1920 pixels it is 1920 / 3.14 *
            // 0.75, about 458.6 units below the scroll's position.
            float offsetDelta = Screen.height / 3.14f * 0.75f;

            float lerpY = _scroll.transform.position.y - offsetDelta;
            int sign = Mathf.Sign(lerpY - cell.transform.position.y) < 0 ? -1 : 1;

            float myPos = cell.transform.position.y;

            // The year comes from sibling order: 1903 plus the sibling index. Index 0 maps to 1903
            // and index 92 to 1995.
            _currYear = 
            ((MIN_YEAR - 1) + (cell.transform.GetSiblingIndex() + 1));

            // Blocks new snaps until the tween completes or is killed. SetId(this) lets the
            // OnUpdate callback kill this tween by id.
            _snappingNow = true;
            DOTween.To(() => myPos, x => myPos = x, lerpY, 0.55f).SetId(this).SetEase(Ease.OutQuad).OnUpdate(() => {

                Debug.Log($"myPos == {myPos}, Lerpy == {lerpY}, Offsetdelta == {offsetDelta}");
                Debug.Log($"{cell.transform.position.y}");
                var signNow = Mathf.Sign(myPos - cell.transform.position.y) < 0 ? -1 : 1;

                // Ends the snap early once the step from the cell's current y points the opposite
                // way to the initial direction toward the target.
                if(signNow != sign) {
                    // move done
                    _snappingNow = false;
                    DOTween.Kill(this);
                }

                cell.transform.position = new Vector3(cell.transform.position.x, myPos, cell.transform.position.z);
            }).onComplete = () => {
                _snappingNow = false;
            };
        }
    }

    private static bool TouchNow()
        => Input.GetMouseButton(0);





    private static List<YearScrollCellData> GetYearDatas() {
        List<YearScrollCellData> cellDatas = new List<YearScrollCellData>();
        for (int i = MIN_YEAR; i <= DateTime.Now.Year; i++) {
            // Copies i because all closures in a for loop share one loop variable. Without the
            // copy, every onSelect would log the value i holds after the loop.
            int innerI = i;
            // Years before 1995 get the CENTER cell type and later years get NORMAL. Because the
            // bound is inclusive, the list ends at the current year.
            cellDatas.Add(new YearScrollCellData(
                year: i.ToString(),
                onSelect: (x) => {  
                    if(x is true) {
                        Debug.Log(innerI);
                       
                }}, type: innerI < START_SHOW_YEAR ? YearScrollCellData.CELL_TYPE.CENTER : YearScrollCellData.CELL_TYPE.NORMAL));
        }

        return cellDatas;
    }
}
