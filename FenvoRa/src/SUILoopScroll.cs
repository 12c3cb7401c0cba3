using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A vertical list of cells under the content, one cell per data item in order (index 0 first), so
/// a cell's sibling index is its data index.
/// </summary>
public class SUILoopScroll : MonoBehaviour
{
    [SerializeField]
    private RectTransform _content;
    [SerializeField]
    private GameObject _cellPrefab;
    [SerializeField]
    private float _cellHeight = 100f;

    private List<ISUIScrollData> _datas = new List<ISUIScrollData>();
    private readonly List<Transform> _cells = new List<Transform>();

    /// <summary>
    /// The shown cell nearest to the line a snap moves cells to (below the scroll's own position by
    /// Screen.height / 3.14 * 0.75), or null while there are no cells.
    /// </summary>
    public Transform BestMatchedCell
    {
        get
        {
            Transform best = null;
            float bestGap = float.MaxValue;
            float line = transform.position.y - Screen.height / 3.14f * 0.75f;
            foreach (Transform cell in _cells)
            {
                if (!cell.gameObject.activeInHierarchy)
                    continue;
                float gap = Mathf.Abs(cell.position.y - line);
                if (gap < bestGap)
                {
                    bestGap = gap;
                    best = cell;
                }
            }
            return best;
        }
    }

    public void SetData(IEnumerable<ISUIScrollData> datas)
    {
        _datas = new List<ISUIScrollData>(datas);
        _content.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, _datas.Count * _cellHeight);

        while (_cells.Count < _datas.Count)
        {
            GameObject cell = Instantiate(_cellPrefab, _content);
            cell.SetActive(true);
            cell.transform.localPosition = new Vector3(0f, -_cells.Count * _cellHeight, 0f);
            _cells.Add(cell.transform);
        }
        for (int i = 0; i < _cells.Count; i++)
            _cells[i].gameObject.SetActive(i < _datas.Count);
    }

    public void RefreshAllShownItem()
    {
        for (int i = 0; i < _datas.Count; i++)
        {
            ISUIScrollItem item = _cells[i].GetComponent<ISUIScrollItem>();
            if (item != null)
                item.DisplayItem(_datas[i]);
        }
    }
}
