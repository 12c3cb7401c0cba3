using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UpgradeGuage : MonoBehaviour
{
    public RectTransform myRectTransform;
    public List<Image> cellImages = new List<Image>();

    private int _cellCount;
    /// <summary>
    /// Setting the count lights the first value cells and turns off the rest. Negative values turn
    /// all cells off, and values above the list size light them all.
    /// </summary>
    public int CellCount
    {
        get { return _cellCount; }
        set
        {
            _cellCount = value;
            for (int i = 0; i < cellImages.Count; i++)
            {
                if (i < _cellCount)
                {
                    // Requires GameManager.instance and its guageResourceInfo to be set whenever
                    // CellCount is assigned.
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
        // Upgrades are allowed while fewer cells are lit than cells exist. An empty list is never
        // upgradable.
        get
        {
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
}
