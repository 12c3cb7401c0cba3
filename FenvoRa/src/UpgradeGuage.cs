/*
 * Shows an upgrade level as a row of cell images, each using the on or off sprite from
 * GameManager's guageResourceInfo. Setting CellCount repaints every cell, and IsUpgradable holds
 * while fewer cells are lit than exist.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeGuage : MonoBehaviour
{
    public RectTransform myRectTransform;
    public List<Image> cellImages = new List<Image>();

    private int _cellCount;
    public int CellCount
    {
        get { return _cellCount; }
        set
        {
            // Cells with an index below the count are lit. With 5 cells and a count of 3, cells 0
            // to 2 are on and 3 to 4 are off; a count above 5 lights all of them, and zero or less
            // lights none.
            _cellCount = value;
            for (int i = 0; i < cellImages.Count; i++)
            {
                if (i < _cellCount)
                {
                    cellImages[i].sprite = GameManager.instance.guageResourceInfo.on;
                }
                else
                {
                    cellImages[i].sprite = GameManager.instance.guageResourceInfo.off;
                }
            }
        }
    }

    public bool IsUpgradable
    {
        get
        {
            // With 5 cells, a count of 5 or more gives false.
            if (CellCount < cellImages.Count)
                return true;
            else
                return false;
        }
    }

    private void OnValidate()
    {
        if (myRectTransform == null)
        {
            myRectTransform = GetComponent<RectTransform>();
        }
    }

    // Lights one cell per level reached.
    public void Initialize(bool isBought, int level, bool isAnimate)
    {
        // An item that has not been bought shows no lit cells, whatever its level.
        CellCount = isBought ? level : 0;
    }

    public void ResetGraph()
    {
        CellCount = 0;
    }

    // A short punch of the gauge; onComplete runs when it ends.
    public void UpgradeGraph(float duration, System.Action onComplete)
    {
        // The punch scales by up to 0.1 on each axis, with 10 vibrations and 0.5 elasticity, over
        // the given duration.
        transform.DOPunchScale(Vector3.one * 0.1f, duration, 10, 0.5f).OnComplete(() => onComplete?.Invoke());
    }
}
