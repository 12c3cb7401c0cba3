/*
 * Drives the aquarium shop's bottom panel. For fish or decorations it fills a pooled row of cells;
 * for backgrounds it hands the data to a separate scroll. It then selects one item and shows the
 * matching info panel. Button clicks on the child info panels are forwarded out through this
 * panel's actions. Cell clicks come back in through the OnClick methods, which look up the static
 * data dictionaries and call the matching Select method. _cellDict, _currentCells and
 * _selectedCell are shared by the list, select and filter methods, so a Show call must build them
 * before any Select for that tab.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class AquariumShopPanel : MonoBehaviour
{
	public Action<int> onFishBuyButtonClicked;

	public Action<int> onFishPutButtonClicked;

	public Action<int> onFishOutClicked;

	public Action<int> onDecoBuyButtonClicked;

	public Action<int> onDecoPutButtonClicked;

	public Action<int> onDecoOutButtonClicked;

	public Action<int> onBgBuyButtonClicked;

	public Action<int> onBgSetButtonClicked;

	public Action<int> onBgOutButtonClicked;

	public Action<AquariumShopPanel.Tab> onOpen;

	public Action<AquariumShopPanel.Tab> onFold;

	public Action<AquariumShopPanel.Tab> onHide;

	[SerializeField]
	private GameObject _fishInfoPanelObject;

	[SerializeField]
	private AquariumShopFishInfoPanel _fishInfoPanel;

	[SerializeField]
	private AquariumShopDecoInfoPanel _decoInfoPanel;

	[SerializeField]
	private AquariumShopBgInfoPanel _bgInfoPanel;

	[SerializeField]
	private AquariumShopFilterListPanel _filterPanel;

	[SerializeField]
	private GameObject _popupRoot;

	[SerializeField]
	private GameObject _decoInfoPanelObject;

	[SerializeField]
	private GameObject _cellPrefab;

	[SerializeField]
	private Transform _cellRoot;

	[SerializeField]
	private ScrollRect _cellScroll;

	[SerializeField]
	private AquariumShopBgScroll _bgScroll;

	[SerializeField]
	private GameObject _bgInfoPanelObject;

	[SerializeField]
	private AquariumShopPanelAnimator _animator;

	[SerializeField]
	private AquariumShopPanelOpenButton _openButton;

	private List<AquariumShopCell> _currentCells;

	private Dictionary<int, AquariumShopCell> _cellDict;

	private AquariumShopCell _selectedCell;

	private AquariumShopPanel.Tab _currTab;

	private bool _open;

	private int _currentTankId;

	private AquariumShopFilter _currFilter = AquariumShopFilter.NONE;

	private static readonly List<int> fishListFilterStrings;

	public AquariumShopPanel.Tab CurrentTab { get { return _currTab; } }

	public bool OpenNow { get { return _open; } }

	private void Start()
	{
		// Each lambda reads the outer action when it is invoked, not now, so a handler assigned to
		// this panel after Start still receives the child panel's clicks.
		_fishInfoPanel.onFishBuyButtonClicked = id => onFishBuyButtonClicked?.Invoke(id);
		_fishInfoPanel.onFishPutButtonClicked = id => onFishPutButtonClicked?.Invoke(id);
		_fishInfoPanel.onFishOutClicked = id => onFishOutClicked?.Invoke(id);
		_decoInfoPanel.onDecoBuyButtonClicked = id => onDecoBuyButtonClicked?.Invoke(id);
		_decoInfoPanel.onDecoPutButtonClicked = id => onDecoPutButtonClicked?.Invoke(id);
		_decoInfoPanel.onDecoOutButtonClicked = id => onDecoOutButtonClicked?.Invoke(id);
		_bgInfoPanel.onBgBuyButtonClicked = id => onBgBuyButtonClicked?.Invoke(id);
		_bgInfoPanel.onBgSetButtonClicked = id => onBgSetButtonClicked?.Invoke(id);
		_bgInfoPanel.onBgOutButtonClicked = id => onBgOutButtonClicked?.Invoke(id);
		_bgScroll.onClick = OnClickBgCell;
		_filterPanel.onChangeFilter = ApplyFilter;
	}

	public void ShowFishList(List<AquariumShopFishData> fishDatas, bool resetPositionAndFilter = true)
	{
		// The id of the previously selected cell is read from the old dictionary before it is
		// replaced, and only when the last list shown was also fish, so a refresh can keep the
		// same fish selected.
		int selectedId = _selectedCell != null && _currTab == Tab.Fish ? _cellDict.First(x => x.Value == _selectedCell).Key : -1;
		_currTab = Tab.Fish;
		// Cells must be pooled before the loop indexes _currentCells[i]; reused cells are
		// deselected in the loop, so only the later click marks one.
		SetCurrentCellCount(fishDatas.Count);
		_cellDict = new Dictionary<int, AquariumShopCell>();
		for (int i = 0; i < fishDatas.Count; i++)
		{
			AquariumShopFishData data = fishDatas[i];
			_currentCells[i].SetClickId(data.fishId).SetOnClick(OnClickFishCell).SetSprite(data.fishSprite).SetMaterial(data.fishMat)
				.SetAcquired(data.boughtFishCount > 0).SetAlpha(data.buyable ? 1f : 0.5f).SetSelect(false);
			_cellDict[data.fishId] = _currentCells[i];
		}
		SetScrollToTab(Tab.Fish);
		SetInfoToTab(Tab.Fish);
		if (resetPositionAndFilter)
		{
			ResetFilterAndPosition();
		}
		else
		{
			// Without a reset, the filter chosen before the refresh is applied again to the
			// rebuilt cells.
			ApplyFilter(_currFilter);
		}
		if (fishDatas.Count > 0)
		{
			// Falls back to the first fish when the old selection is gone or there was none
			// (selectedId -1).
			OnClickFishCell(_cellDict.ContainsKey(selectedId) ? selectedId : fishDatas[0].fishId);
		}
	}

	private void ApplyFilter(AquariumShopFilter filter)
	{
		_currFilter = filter;
		// Alive keeps pooled cells beyond the current count hidden whatever the filter says.
		_currentCells.ForEach(x => x.gameObject.SetActive(x.Alive && x.MeetFilter(filter)));
		MyUtill.Log("[aquarium] Shop " + _currTab + " list" + (filter == AquariumShopFilter.NONE ? "" : " filter " + filter.category + (filter.acquireOnly ? " (acquired)" : "")) + ": " + _currentCells.Count(x => x.gameObject.activeSelf) + " shown");
	}

	private void RemoveFilter()
	{
		ApplyFilter(AquariumShopFilter.NONE);
	}

	public void Open()
	{
		_open = true;
		gameObject.SetActive(true);
		_animator.Open();
		_openButton.Open();
		if (onOpen != null)
		{
			onOpen(_currTab);
		}
	}

	public void Fold()
	{
		_open = false;
		_animator.Fold();
		_openButton.Fold();
		if (onFold != null)
		{
			onFold(_currTab);
		}
	}

	public void Hide()
	{
		// Hide clears _open like Fold, so a later ToggleOpenFold opens the panel again.
		_open = false;
		_animator.Hide();
		_openButton.Hide();
		if (onHide != null)
		{
			onHide(_currTab);
		}
	}

	public void ToggleOpenFold()
	{
		if (_open)
		{
			Fold();
		}
		else
		{
			Open();
		}
	}

	internal void SelectBg(AquariumShopBgData selectedBgData, bool showAnimation)
	{
		_bgScroll.Select(selectedBgData.bgId);
		_bgInfoPanelObject.SetActive(true);
		_bgInfoPanel.Set(selectedBgData);
	}

	public void SelectFish(AquariumShopFishData selectedFishData, int currentTank, bool showAnimation)
	{
		// The fish id must be among the cells built by the last ShowFishList, or the dictionary
		// lookup throws.
		_currentTankId = currentTank;
		if (_selectedCell != null)
		{
			_selectedCell.SetSelect(false);
		}
		_selectedCell = _cellDict[selectedFishData.fishId].SetSelect(true);
		_fishInfoPanelObject.SetActive(true);
		_fishInfoPanel.Set(selectedFishData, currentTank);
		if (showAnimation)
		{
			CenterToSelectedCell();
		}
	}

	/// <summary>
	/// Scrolls so the selected cell sits in the middle of the list.
	/// </summary>
	public void CenterToSelectedCell()
	{
		int index = _currentCells.IndexOf(_selectedCell);
		if (index >= 0 && _currentCells.Count > 1)
		{
			// Maps the cell's index onto the 0 to 1 scroll range; with five cells in the list,
			// index 2 gives 2 / 4 = 0.5.
			_cellScroll.horizontalNormalizedPosition = (float)index / (_currentCells.Count - 1);
		}
	}

	public void SelectDeco(AquariumShopDecoData selectedDecoData, int currentTank, bool showAnimation)
	{
		_currentTankId = currentTank;
		if (_selectedCell != null)
		{
			_selectedCell.SetSelect(false);
		}
		// Deselecting first keeps at most one cell marked; the decoration id must come from the
		// last ShowDecoList.
		_selectedCell = _cellDict[selectedDecoData.decoID].SetSelect(true);
		_decoInfoPanelObject.SetActive(true);
		_decoInfoPanel.Set(selectedDecoData, currentTank);
		if (showAnimation)
		{
			CenterToSelectedCell();
		}
	}

	/// <summary>
	/// Each cell's filter index is its decoration's category; the filter lists the categories.
	/// </summary>
	public void ShowDecoList(List<AquariumShopDecoData> decoDatas, bool resetPositionAndFilter = true)
	{
		int selectedId = _selectedCell != null && _currTab == Tab.Deco ? _cellDict.First(x => x.Value == _selectedCell).Key : -1;
		_currTab = Tab.Deco;
		SetCurrentCellCount(decoDatas.Count);
		_cellDict = new Dictionary<int, AquariumShopCell>();
		for (int i = 0; i < decoDatas.Count; i++)
		{
			AquariumShopDecoData data = decoDatas[i];
			_currentCells[i].SetClickId(data.decoID).SetOnClick(OnClickDecoCell).SetSprite(data.thumbnailSprite).SetMaterial(null)
				.SetAcquired(data.boughtCount > 0).SetAlpha(data.buyable || data.boughtCount > 0 ? 1f : 0.5f).SetFilterIndex(data.category).SetSelect(false);
			_cellDict[data.decoID] = _currentCells[i];
		}
		SetScrollToTab(Tab.Deco);
		SetInfoToTab(Tab.Deco);
		if (resetPositionAndFilter)
		{
			// Filter labels are rebuilt only on a reset, sorted, so that they match the categories
			// set on the cells.
			_filterPanel.SetTexts(AquariumRawData.DecoCategories.OrderBy(x => x).ToList());
			ResetFilterAndPosition();
		}
		else
		{
			ApplyFilter(_currFilter);
		}
		if (decoDatas.Count > 0)
		{
			// Keeps the previous decoration selected if it is still listed, otherwise selects the
			// first one.
			OnClickDecoCell(_cellDict.ContainsKey(selectedId) ? selectedId : decoDatas[0].decoID);
		}
	}

	private void ResetFilterAndPosition()
	{
		RemoveFilter();
		_cellScroll.horizontalNormalizedPosition = 0f;
	}

	public void ShowBgList(List<AquariumShopBgData> bgDatas)
	{
		// Backgrounds do not use cells, so the previous choice is taken from _selectedBg instead
		// of _cellDict.
		int selectedId = _currTab == Tab.Bg && _selectedBg != null ? _selectedBg.bgId : -1;
		_currTab = Tab.Bg;
		_bgScroll.Set(bgDatas);
		SetScrollToTab(Tab.Bg);
		SetInfoToTab(Tab.Bg);
		if (bgDatas.Count > 0)
		{
			// The old id is kept only if some entry in the new list has it; -1 never matches, so
			// the first background is chosen.
			OnClickBgCell(bgDatas.Any(x => x.bgId == selectedId) ? selectedId : bgDatas[0].bgId);
		}
	}


	/// <summary>
	/// Keeps count cells alive, making more from the prefab as needed and hiding the rest.
	/// </summary>
	private void SetCurrentCellCount(int count)
	{
		if (_currentCells == null)
		{
			_currentCells = new List<AquariumShopCell>();
		}
		// The pool only grows. With ten pooled cells and a count of six, cells 6 to 9 are marked
		// not Alive and hidden, ready for later reuse.
		while (_currentCells.Count < count)
		{
			GameObject cellObject = Instantiate(_cellPrefab, _cellRoot);
			cellObject.SetActive(true);
			_currentCells.Add(cellObject.GetComponent<AquariumShopCell>());
		}
		for (int i = 0; i < _currentCells.Count; i++)
		{
			_currentCells[i].Alive = i < count;
			_currentCells[i].gameObject.SetActive(i < count);
		}
	}

	private void SetScrollToTab(AquariumShopPanel.Tab tab)
	{
		// Fish and decorations share the cell scroll; backgrounds use their own scroll.
		_cellScroll.gameObject.SetActive(tab != Tab.Bg);
		_bgScroll.gameObject.SetActive(tab == Tab.Bg);
	}

	private void SetInfoToTab(AquariumShopPanel.Tab tab)
	{
		_fishInfoPanelObject.SetActive(tab == Tab.Fish);
		_decoInfoPanelObject.SetActive(tab == Tab.Deco);
		_bgInfoPanelObject.SetActive(tab == Tab.Bg);
	}

	private void OnClickFishCell(int fishID)
	{
		// Uses the tank index of the moment and asks for animation, so a click also scrolls the
		// list to the chosen cell.
		SelectFish(AquariumShopFishData.Dictionary[fishID], AquariumManager.Instance.CurrentWatertankIndex, true);
	}

	public void OnClickDecoCell(int decoID)
	{
		SelectDeco(AquariumShopDecoData.Dictionary[decoID], AquariumManager.Instance.CurrentWatertankIndex, true);
	}

	public void OnClickBgCell(int bgID)
	{
		_selectedBg = AquariumShopBgData.Dictionary[bgID];
		SelectBg(_selectedBg, true);
	}

	private IInfoButtonTriggable GetCurrentTabInfoButtonTriggable()
	{
		// Only decorations map to the decoration panel; both Fish and Bg route to the fish panel.
		return _currTab == Tab.Deco ? _decoInfoPanel : _fishInfoPanel;
	}

	public void OnInfoButtonClicked()
	{
		GetCurrentTabInfoButtonTriggable().OnInfoButtonClicked();
	}

	/// <summary>
	/// Holds the background choice apart from _selectedCell, because the background scroll manages
	/// its own cells.
	/// </summary>
	private AquariumShopBgData _selectedBg;

	public enum Tab
	{
		Fish,
		Deco,
		Bg
	}
}
