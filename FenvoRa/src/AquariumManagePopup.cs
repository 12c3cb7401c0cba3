/*
 * Shows one water tank's EXP and capacity numbers, and lets the user step between tanks, collect
 * EXP, skip time and close the panel. Callers load data through the chainable setters
 * (SetAquariumData, SelectTank, SetRewardedLevel) and open the panel with Show. Selecting a tank
 * goes through TrySelectTank into SetWaterTankData, which stores the tank and next-EXP time. The
 * capacity refreshes and the once-a-second countdown coroutine started in OnEnable read that
 * stored state. User choices leave only through the public Action fields, so the listeners decide
 * what they actually do.
 */
using System;
using System.Collections;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public partial class AquariumManagePopup : MonoBehaviour
{
	public Action<int> onGetExpClicked;

	public Action<int> onSkipTimeClicked;

	public Action<int> onSelectWatertankClicked;

	public Action<int> onHighlightWatertank;

	public Action onHide;

	public Action onStartHide;

	[SerializeField]
	private AquariumManagePopupExpGauge _expGauge;

	[SerializeField]
	private Text _fishCapacityText;

	[SerializeField]
	private Text _decoCapacityText;

	[SerializeField]
	private Text _leftTimeText;

	[SerializeField]
	private Text _acquiredExpAmountText;

	[SerializeField]
	private Text _getExpButtonAmountText;

	[SerializeField]
	private Text _skipTimeText;

	[SerializeField]
	private Text _skipPriceText;

	[SerializeField]
	private Text _perHourExpText;

	[SerializeField]
	private AquariumWatertankScrollPanel _tankListScroll;

	[SerializeField]
	private Button _boostButton;

	[SerializeField]
	private Button _getExpButton;

	[SerializeField]
	private Button _leftTankButton;

	[SerializeField]
	private Button _rightTankButton;

	[SerializeField]
	private Button _xButton;

	[SerializeField]
	private DimmableButton _moveAquariumButton;

	[SerializeField]
	private GameObject _boostPanelObject;

	[SerializeField]
	private GameObject _getExpButtonObject;

	[SerializeField]
	private AquariumManagePopupLevelRewardScroll _levelRewardScroll;

	[SerializeField]
	private AquariumBlurPanel _blurPanel;

	[SerializeField]
	private GameObject _rewardButtonGroupObject;

	[SerializeField]
	private GameObject _normalBgRoot;

	[SerializeField]
	private GameObject _maxBgRoot;

	/// <summary>
	/// Set by Show and cleared once hiding finishes; Hide does nothing unless this is set, and Show
	/// ignores a second call while it is set.
	/// </summary>
	private bool _appearingNow;

	/// <summary>
	/// True during the 0.15 s fade-out, so repeated Hide calls in that window are ignored.
	/// </summary>
	private bool _hidingNow;

	private const string CAPACITY_FORMAT = "{0}/{1}";

	private AquariumData _data;

	/// <summary>
	/// Starts from AquariumData.nextExpTime and is replaced with the booster's target time whenever
	/// a tank is selected.
	/// </summary>
	private DateTime _nextGetExpTime;

	/// <summary>
	/// Holds a tank ID after SetWaterTankData, and the arrow buttons step from it by ±1.
	/// </summary>
	private int _selectedWaterTankIndex;

	private int _currentShownTankId;

	private WaterTankData _currTankData;

	private Coroutine _setLeftTimeRoutine;

	private void Start()
	{
		_leftTankButton.onClick.AddListener(OnLeftButtonClicked);
		_rightTankButton.onClick.AddListener(OnRightButtonClicked);
		_boostButton.onClick.AddListener(OnGetExpClicked);
		_getExpButton.onClick.AddListener(OnGetExpClicked);
		_xButton.onClick.AddListener(OnXbuttonClikced);
	}

	/// <summary>
	/// Unity stops coroutines when the object is deactivated, so each enable starts a fresh
	/// countdown, stopping any previous handle first so only one runs.
	/// </summary>
	private void OnEnable()
	{
		if (_setLeftTimeRoutine != null)
		{
			StopCoroutine(_setLeftTimeRoutine);
		}
		_setLeftTimeRoutine = StartCoroutine(SetLeftTimeTextRoutine());
	}

	/// <summary>
	/// A Show call made while the panel is already open returns at once, so a different index
	/// passed then is not applied.
	/// </summary>
	public void Show(int currentTankIndex, bool animation = true)
	{
		if (_appearingNow)
		{
			return;
		}
		_selectedWaterTankIndex = currentTankIndex;
		_appearingNow = true;
		RefreshFishCapacityText();
		RefreshDecoCapacityText();
		if (_levelRewardScroll != null && _data != null)
		{
			SetRewardedLevel(_data.tankLevel);
		}
		_tankListScroll.Show();
		_tankListScroll.SelectCell(currentTankIndex);
		gameObject.SetActive(true);
		if (animation)
		{
			_blurPanel.Appear(0.15f);
		}
		else
		{
			_blurPanel.SetToShow();
		}
		AquariumManager.Instance.CurrentWatertank.SetSortingLayerOnCurrTank();
	}

	private void HideWithCallback()
	{
		if (onHide != null)
		{
			onHide();
		}
		_appearingNow = false;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Clears the highlight (-1) straight away, then after the 0.15 s fade deactivates the panel,
	/// raises onHide and highlights the current tank again. With silentHide the panel closes at
	/// once, and the tank stays unhighlighted.
	/// </summary>
	public void Hide(bool silentHide = false)
	{
		if (_hidingNow || !_appearingNow)
		{
			return;
		}
		if (onStartHide != null)
		{
			onStartHide();
		}
		_hidingNow = true;
		_blurPanel.Disappear(0.15f);
		AquariumManager.Instance.CurrentWatertank.OnClickXButton();
		if (silentHide)
		{
			_hidingNow = false;
			HideWithCallback();
		}
		else
		{
			DOVirtual.DelayedCall(0.15f, delegate
			{
				// If something else deactivated the panel during the fade, the flags are reset but
				// onHide is not raised.
				if (!gameObject.activeInHierarchy)
				{
					_hidingNow = false;
					_appearingNow = false;
					return;
				}
				_hidingNow = false;
				HideWithCallback();
				if (!silentHide)
				{
					if (onHighlightWatertank != null)
					{
						onHighlightWatertank(AquariumManager.Instance.CurrentWatertankIndex);
					}
					AquariumManager.Instance.HideCurrentWatertankButtonPopups();
				}
			});
		}
		if (onHighlightWatertank != null)
		{
			onHighlightWatertank(-1);
		}
		AquariumManager.Instance.HideCurrentWatertankButtonPopups();
	}

	/// <summary>
	/// Ticks every second and updates the text only while the aquarium level is below 4 and the
	/// next EXP time is still ahead; otherwise the text keeps its last value.
	/// </summary>
	private IEnumerator SetLeftTimeTextRoutine()
	{
		WaitForSeconds waitSecond = new WaitForSeconds(1f);
		while (true)
		{
			if (_data != null && _data.tankLevel < 4)
			{
				DateTime now = TimeManager.Now;
				if (_nextGetExpTime > now)
				{
					TimeSpan leftTime = _nextGetExpTime - now;
					SetLeftTimeText(leftTime);
					if (leftTime.TotalSeconds < 0.0)
					{
						break;
					}
				}
			}
			yield return waitSecond;
		}
		RefreshFishCapacityText();
		RefreshDecoCapacityText();
	}

	private void SetLeftTimeText(TimeSpan leftTime)
	{
		// Hours come from TotalHours so they can pass 24: 27 h 5 min 9 s renders as "27:05:09
		// Left".
		_leftTimeText.text = string.Format("{0}{1}", (int)leftTime.TotalHours, leftTime.ToString("\\:mm\\:ss' Left'"));
	}

	public AquariumManagePopup SetRewardedLevel(int rewardedLevel)
	{
		_levelRewardScroll.SetRewardedLevel(rewardedLevel);
		return this;
	}

	public void SetGauge(int level, int exp, int maxExp)
	{
		_expGauge.SetGauge(level, exp, maxExp);
	}

	/// <summary>
	/// At the level table's top level: reward cells dimmed, the gauge full.
	/// </summary>
	public void SetToMaxLevel()
	{
		SetRewardedLevel(4);
		_expGauge.SetToMax();
		_moveAquariumButton.gameObject.SetActive(false);
		_normalBgRoot.SetActive(false);
		_maxBgRoot.SetActive(true);
	}

	public YieldInstruction PlayGaugeUpAnimation(int exp, float animTime, bool segmentedMode)
	{
		return _expGauge.PlayGaugeUpAnimation(exp, animTime, segmentedMode);
	}

	public AquariumManagePopup SetAquariumData(AquariumData aquariumData)
	{
		_data = aquariumData;
		_nextGetExpTime = _data.nextExpTime;
		return this;
	}

	public AquariumManagePopup SelectTank(int tankID)
	{
		SetWaterTankData(Singleton<WaterTankTable>.Instance.GetDataByID(tankID));
		return this;
	}

	private void OnWaterTankCellClicked(int tankID)
	{
		SetWaterTankData(Singleton<WaterTankTable>.Instance.GetDataByID(tankID));
	}

	public void OnLeftButtonClicked()
	{
		TrySelectTank(_selectedWaterTankIndex - 1);
	}

	public void OnRightButtonClicked()
	{
		TrySelectTank(_selectedWaterTankIndex + 1);
	}

	/// <summary>
	/// Asks the scroll panel whether the neighbouring position exists, so the arrows do nothing at
	/// either end of the list.
	/// </summary>
	private void TrySelectTank(int nextIndex)
	{
		if (_tankListScroll.CanSelect(nextIndex))
		{
			OnWaterTankCellClicked(_tankListScroll.GetTankID(nextIndex));
			_tankListScroll.SelectCell(_tankListScroll.IndexToId(nextIndex));
		}
	}

	private void OnXbuttonClikced()
	{
		Hide();
	}

	/// <summary>
	/// Acts only at tutorial step START. With a minute or more left it reports the level's
	/// rewardExp and stops. With 1–59 s left it reports 0, fills the gauge and shows zero time. It
	/// then goes on to the tutorial check. For example, with 30 s left and the aquarium tutorial
	/// not cleared, listeners receive 0 and then rewardExp.
	/// </summary>
	public void OnGetExpClicked()
	{
		if (_data.tutorialStep != TutorialAquariumStep.START)
		{
			return;
		}
		DateTime now = TimeManager.Now;
		if (_nextGetExpTime > now)
		{
			TimeSpan leftTime = _nextGetExpTime - now;
			if (leftTime.TotalMinutes >= 1.0)
			{
				if (onGetExpClicked != null)
				{
					onGetExpClicked(_data.LevelData.rewardExp);
				}
				return;
			}
			if (leftTime.TotalSeconds >= 1.0)
			{
				if (onGetExpClicked != null)
				{
					onGetExpClicked(0);
				}
				_expGauge.SetToMax();
				SetLeftTimeText(default(TimeSpan));
			}
		}
		if (!DataManager.DataContainer.tutorialClearData.isClearTutorialAquarium && onGetExpClicked != null)
		{
			onGetExpClicked(_data.LevelData.rewardExp);
		}
	}

	public void OnSkipTimeButtonClicked()
	{
		if (onSkipTimeClicked != null)
		{
			onSkipTimeClicked(_currentShownTankId);
		}
	}

	/// <summary>
	/// Shows the tank's capacities and its EXP: gathered, per hour, and the price of skipping an hour.
	/// Choosing another tank tells the aquarium through onSelectWatertankClicked.
	/// </summary>
	private void SetWaterTankData(WaterTankData tankData)
	{
		// Compared before _currentShownTankId is overwritten; re-selecting the shown tank
		// refreshes the texts without raising onSelectWatertankClicked.
		bool changed = tankData.tankID != _currentShownTankId;
		_currTankData = tankData;
		_currentShownTankId = tankData.tankID;
		_selectedWaterTankIndex = tankData.tankID;
		RefreshFishCapacityText();
		RefreshDecoCapacityText();
		UserTankExpData expData = UserAquariumData.Instance.GetExpData(tankData.tankID);
		DateTime now = TimeManager.Now;
		_nextGetExpTime = AquariumBooster.GetTargetTime(expData);
		_acquiredExpAmountText.text = expData.GetCurrentExp(now).ToString();
		// The collect button shows the same amount as the acquired-EXP label.
		_getExpButtonAmountText.text = _acquiredExpAmountText.text;
		_perHourExpText.text = expData.GetCurrentExpPerHour().ToString();
		_skipTimeText.text = AquariumData.SKIP_HOUR.ToString();
		_skipPriceText.text = expData.ExpGetPrice(now).ToString();
		if (changed && onSelectWatertankClicked != null)
		{
			onSelectWatertankClicked(tankData.tankID);
		}
	}

	/// <summary>
	/// Does nothing until a tank is selected. Fish capacities 2 and 3 in a tank whose base capacity
	/// is 10 show "5/10".
	/// </summary>
	private void RefreshFishCapacityText()
	{
		if (_currTankData != null)
		{
			_fishCapacityText.text = string.Format(CAPACITY_FORMAT, _currTankData.containedFishDatas.Sum(x => x.Capacity), _currTankData.backgroundData.baseEnvCapacity);
		}
	}

	private void RefreshDecoCapacityText()
	{
		if (_currTankData != null)
		{
			_decoCapacityText.text = string.Format(CAPACITY_FORMAT, _currTankData.CurrDecoCount, UserAquariumData.Instance.DecoCapacity);
		}
	}
}
