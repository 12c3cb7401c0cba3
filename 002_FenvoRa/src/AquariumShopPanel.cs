using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Shop panel for one aquarium: lists fish, decorations or backgrounds as cells, shows info for the
/// selected one, and raises actions that carry the item ID.
/// </summary>
public class AquariumShopPanel : MonoBehaviour
{
	/// <summary>
	/// Buy, put/set and out actions pass the int ID of the item, the same key used by _cellDict.
	/// </summary>
	public Action<int> onFishBuyButtonClicked;

	public Action<int> onFishPutButtonClicked;

	public Action<int> onFishOutClicked;

	public Action<int> onDecoBuyButtonClicked;

	public Action<int> onDecoPutButtonClicked;

	public Action<int> onDecoOutButtonClicked;

	public Action<int> onBgBuyButtonClicked;

	public Action<int> onBgSetButtonClicked;

	public Action<int> onBgOutButtonClicked;

	/// <summary>
	/// Open, fold and hide events pass the tab that was showing at that moment.
	/// </summary>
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

	/// <summary>
	/// Looks up a cell by item ID, so each ID is expected to map to one cell per list.
	/// </summary>
	private Dictionary<int, AquariumShopCell> _cellDict;

	private AquariumShopCell _selectedCell;

	private AquariumShopPanel.Tab _currTab;

	private bool _open;

	private int _currentTankId;

	private AquariumShopFilter _currFilter;

	/// <summary>
	/// Static, so every panel instance shares this one list.
	/// </summary>
	private static readonly List<int> fishListFilterStrings;

	public AquariumShopPanel.Tab CurrentTab { get; }

	public bool OpenNow { get; }

	private void Start()
	{
	}

	/// <summary>
	/// Leaving resetPositionAndFilter at true clears the filter and scroll position; pass false to
	/// keep them when refreshing the same list.
	/// </summary>
	public void ShowFishList(List<AquariumShopFishData> fishDatas, bool resetPositionAndFilter = true)
	{
	}

	private void ApplyFilter(AquariumShopFilter filter)
	{
	}

	private void RemoveFilter()
	{
	}

	public void Open()
	{
	}

	public void Fold()
	{
	}

	public void Hide()
	{
	}

	public void ToggleOpenFold()
	{
	}

	internal void SelectBg(AquariumShopBgData selectedBgData, bool showAnimation)
	{
	}

	/// <summary>
	/// The tank ID is passed in with the selection, so the info shown can depend on the current
	/// tank.
	/// </summary>
	public void SelectFish(AquariumShopFishData selectedFishData, int currentTank, bool showAnimation)
	{
	}

	public void CenterToSelectedCell()
	{
	}

	public void SelectDeco(AquariumShopDecoData selectedDecoData, int currentTank, bool showAnimation)
	{
	}

	public void ShowDecoList(List<AquariumShopDecoData> decoDatas, bool resetPositionAndFilter = true)
	{
	}

	private void ResetFilterAndPosition()
	{
	}

	/// <summary>
	/// Takes no reset flag, unlike the fish and deco lists.
	/// </summary>
	public void ShowBgList(List<AquariumShopBgData> bgDatas)
	{
	}

	private void SetCurrentCellCount(int count)
	{
	}

	private void SetScrollToTab(AquariumShopPanel.Tab tab)
	{
	}

	private void SetInfoToTab(AquariumShopPanel.Tab tab)
	{
	}

	private void OnClickFishCell(int fishID)
	{
	}

	private void OnClickDecoCell(int decoID)
	{
	}

	private void OnClickBgCell(int bgID)
	{
	}

	private IInfoButtonTriggable GetCurrentTabInfoButtonTriggable()
	{
		return null;
	}

	public void OnInfoButtonClicked()
	{
	}

	/// <summary>
	/// Declaration order gives Fish 0, Deco 1, Bg 2.
	/// </summary>
	public enum Tab
	{
		Fish,
		Deco,
		Bg
	}
}
