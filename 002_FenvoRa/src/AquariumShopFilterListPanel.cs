using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AquariumShopFilterListPanel : MonoBehaviour
{
	public struct Data
	{
		public string text;
		public bool selected;
	}

	/// <summary>
	/// Raised with the chosen filter; subscribers set this before any cell is clicked.
	/// </summary>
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
	/// Marks that no filter cell is currently selected; holds the value -1 because valid cell
	/// indices start at 0.
	/// </summary>
	private const int NOT_SELECT_INDEX = -1;

	private List<AquariumShopFilterCell> _cells;

	private List<AquariumShopFilterCell> _currCells;

	/// <summary>
	/// Maps a position in the visible cell list to its filter index, so a clicked cell can be
	/// resolved to the filter it stands for.
	/// </summary>
	private Dictionary<int, int> _cellIndexToFilterIndexDictionary;

	private bool _show;

	/// <summary>
	/// Tracks the owned-only toggle state separately from the selected filter cell.
	/// </summary>
	private bool _acquireFilterOn;

	private int _selectedCellIndex;

	private void Start()
	{
	}

	public void SetTexts(List<int> datas)
	{
	}

	public void SetSelect(int selectIndex)
	{
	}

	private void OnUpdateFilter()
	{
	}

	public void Deselect()
	{
	}

	private void OnAcquireFilterValueChanged(bool value)
	{
	}

	private void OnClickCell(int cellIndex)
	{
	}

	private void ToggleShowHide()
	{
	}

	/// <summary>
	/// The animation flag defaults to true; pass false to collapse the list immediately.
	/// </summary>
	private void Fold(bool animation = true)
	{
	}

	public void Show()
	{
	}

	private void SetDatas(List<int> datas)
	{
	}

	private void SetCellCount(int count)
	{
	}

	private void SetUiToFilterIndex(AquariumShopFilter filter)
	{
	}

	private float GetCellPos(int cellIndex)
	{
		return default(float);
	}

	/// <summary>
	/// Returns the list height needed to lay out the given number of cells.
	/// </summary>
	private float GetCellsCaculatedHeight(int cellCount)
	{
		return default(float);
	}
}
