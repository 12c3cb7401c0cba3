/*
 * Builds a foldable drop-down of filter cells with an acquired-only toggle, and reports each
 * change as an AquariumShopFilter through onChangeFilter. SetTexts lays out one cell per entry,
 * turns the toggle off and clears the selection. Cell clicks and toggle changes both lead to
 * OnUpdateFilter, which maps the selected cell back to its filter value. Cells are pooled in
 * _cells, and only the first count are active and kept in _currCells. The show button switches
 * between a height of zero and a height worked out from the cell count plus the toggle area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class AquariumShopFilterListPanel : MonoBehaviour
{
	public struct Data
	{
		public string text;
		public bool selected;
	}

	public Action<AquariumShopFilter> onChangeFilter;
	[SerializeField]
	private GameObject _buttonPrefab;
	[SerializeField]
	private Button _showButton;
	[SerializeField]
	private Image _showButtonImage;
	[SerializeField]
	private RectTransform _showButtonRectTransform;
	[SerializeField]
	private Transform _buttonRoot;
	[SerializeField]
	private RectTransform _rootRectTransform;
	[SerializeField]
	private RectTransform _arrowSpriteRectTransform;
	[SerializeField]
	private VerticalLayoutGroup _layoutGroup;
	[SerializeField]
	private CanvasGroup _layoutCanvasGroup;
	[SerializeField]
	private AquariumFilterOnOffPanel _acquireOnOffPanel;
	[SerializeField]
	private CanvasGroup _acquireFilterGroup;
	[SerializeField]
	private RectTransform _acquireFilterRectTransform;

	/// <summary>
	/// Marks "no cell selected". OnUpdateFilter then sends the NONE category instead of looking up
	/// the dictionary.
	/// </summary>
	private const int NOT_SELECT_INDEX = -1;

	private List<AquariumShopFilterCell> _cells;

	private List<AquariumShopFilterCell> _currCells;

	/// <summary>
	/// Maps each cell position to the int passed to SetTexts at that position. It is rebuilt on
	/// every SetDatas call.
	/// </summary>
	private Dictionary<int, int> _cellIndexToFilterIndexDictionary;

	private bool _show;

	private bool _acquireFilterOn;

	/// <summary>
	/// Holds an index into _currCells, or NOT_SELECT_INDEX.
	/// </summary>
	private int _selectedCellIndex;

	private void Start()
	{
		_showButton.onClick.AddListener(ToggleShowHide);
		_acquireOnOffPanel.OnValueChanged = OnAcquireFilterValueChanged;
		// Starts folded without a tween, so the list is closed from the first frame.
		Fold(false);
	}

	/// <summary>
	/// One cell per filter: each data is a text key, and the filter index the cells stand for.
	/// </summary>
	public void SetTexts(List<int> datas)
	{
		SetDatas(datas);
		_acquireFilterOn = false;
		_acquireOnOffPanel.SetUiToOnOff(false);
		Deselect();
	}

	/// <summary>
	/// SetTexts must run before this, since _currCells and the dictionary are only created there.
	/// selectIndex must be NOT_SELECT_INDEX or a current cell index, because OnUpdateFilter looks
	/// it up. Every call fires onChangeFilter, even if the selection is unchanged.
	/// </summary>
	public void SetSelect(int selectIndex)
	{
		_selectedCellIndex = selectIndex;
		for (int i = 0; i < _currCells.Count; i++)
		{
			_currCells[i].SetSelect(i == selectIndex);
		}
		OnUpdateFilter();
	}

	private void OnUpdateFilter()
	{
		// Example: after SetTexts([12, 7]), selecting cell 1 sends category 7, with acquireOnly
		// taken from the toggle.
		AquariumShopFilter filter = new AquariumShopFilter { category = _selectedCellIndex == NOT_SELECT_INDEX ? AquariumShopFilter.NONE.category : _cellIndexToFilterIndexDictionary[_selectedCellIndex], acquireOnly = _acquireFilterOn };
		onChangeFilter?.Invoke(filter);
	}

	public void Deselect()
	{
		SetSelect(NOT_SELECT_INDEX);
	}

	private void OnAcquireFilterValueChanged(bool value)
	{
		_acquireFilterOn = value;
		OnUpdateFilter();
	}

	/// <summary>
	/// Clicking the selected cell again takes the filter off.
	/// </summary>
	public void OnClickCell(int cellIndex)
	{
		if (cellIndex == _selectedCellIndex)
		{
			Deselect();
		}
		else
		{
			SetSelect(cellIndex);
		}
	}

	private void ToggleShowHide()
	{
		if (_show)
		{
			Fold();
		}
		else
		{
			Show();
		}
	}

	private void Fold(bool animation = true)
	{
		_show = false;
		Vector2 size = new Vector2(_rootRectTransform.sizeDelta.x, 0f);
		if (animation)
		{
			// A height of zero, together with the zero alpha below, hides both the cells and the
			// toggle area.
			_rootRectTransform.DOSizeDelta(size, 0.2f);
		}
		else
		{
			_rootRectTransform.sizeDelta = size;
		}
		_arrowSpriteRectTransform.localEulerAngles = Vector3.zero;
		_layoutCanvasGroup.alpha = 0f;
		_acquireFilterGroup.alpha = 0f;
	}

	public void Show()
	{
		_show = true;
		// Example: 3 cells 40 high with spacing 10 give 3*40 + 2*10 = 140, plus the toggle area's
		// height. The width is kept.
		_rootRectTransform.DOSizeDelta(new Vector2(_rootRectTransform.sizeDelta.x, GetCellsCaculatedHeight(_currCells == null ? 0 : _currCells.Count) + _acquireFilterRectTransform.sizeDelta.y), 0.2f);
		// The arrow is turned 180 degrees while open, and Fold resets it to zero.
		_arrowSpriteRectTransform.localEulerAngles = new Vector3(0f, 0f, 180f);
		_layoutCanvasGroup.alpha = 1f;
		_acquireFilterGroup.alpha = 1f;
	}

	private void SetDatas(List<int> datas)
	{
		SetCellCount(datas.Count);
		_cellIndexToFilterIndexDictionary = new Dictionary<int, int>();
		for (int i = 0; i < datas.Count; i++)
		{
			_currCells[i].SetIndex(i).SetText(Global.GetText(datas[i])).SetSelect(false);
			// Cells are placed by hand from the top down with GetCellPos, rather than left to the
			// layout group.
			_currCells[i].GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, GetCellPos(i));
			_cellIndexToFilterIndexDictionary[i] = datas[i];
		}
	}

	/// <summary>
	/// Keeps count cells shown, making more from the prefab as needed.
	/// </summary>
	private void SetCellCount(int count)
	{
		if (_cells == null)
		{
			_cells = new List<AquariumShopFilterCell>();
		}
		// The pool only grows. Surplus cells are deactivated below, not destroyed.
		while (_cells.Count < count)
		{
			GameObject cellObject = Instantiate(_buttonPrefab, _buttonRoot);
			cellObject.SetActive(true);
			AquariumShopFilterCell cell = cellObject.GetComponent<AquariumShopFilterCell>();
			cell.onClick = OnClickCell;
			_cells.Add(cell);
		}
		for (int i = 0; i < _cells.Count; i++)
		{
			_cells[i].gameObject.SetActive(i < count);
		}
		// GetRange gives a new list holding the first count cells, so _currCells always matches
		// the active ones.
		_currCells = _cells.GetRange(0, count);
	}

	private void SetUiToFilterIndex(AquariumShopFilter filter)
	{
		// Picks the first cell whose filter value equals the category. NONE, or no match, falls
		// back to the default pair and gives NOT_SELECT_INDEX. Unlike SetSelect, this does not
		// invoke onChangeFilter.
		_selectedCellIndex = _cellIndexToFilterIndexDictionary.FirstOrDefault(x => x.Value == filter.category && filter.category != AquariumShopFilter.NONE.category, new KeyValuePair<int, int>(NOT_SELECT_INDEX, 0)).Key;
		_currCells.ForEach(x => x.SetSelect(x.Index == _selectedCellIndex));
		_acquireFilterOn = filter.acquireOnly;
		_acquireOnOffPanel.SetUiToOnOff(filter.acquireOnly);
	}

	private float GetCellPos(int cellIndex)
	{
		// Example: height 40 and spacing 10 put cell 2 at -100, stacking the cells downward.
		return -cellIndex * (CellHeight() + _layoutGroup.spacing);
	}

	private float GetCellsCaculatedHeight(int cellCount)
	{
		// Zero cells give 0 rather than a negative spacing term.
		return cellCount == 0 ? 0f : cellCount * CellHeight() + (cellCount - 1) * _layoutGroup.spacing;
	}

	private float CellHeight()
	{
		RectTransform rect = _buttonPrefab.GetComponent<RectTransform>();
		// Every cell is taken to be as tall as the prefab. A prefab with no RectTransform gives 0.
		return rect != null ? rect.sizeDelta.y : 0f;
	}
}
