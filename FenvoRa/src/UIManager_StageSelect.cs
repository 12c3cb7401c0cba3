/*
 * Runs the stage-select map: a row of island buttons on a scrolled strip (setRT), a background
 * that follows it, drifting clouds, and popups for an island's snapshot, the rankings, the wave
 * info and a ship tutorial. Start sets each island's lock state. It then plays the unlock
 * animations for islands and Nyantlantis bridges opened since the last visit, one after another,
 * and records each as viewed so it plays only once. While blockPanel is active, stage clicks and
 * the back button are ignored. Choosing an open island shows its snapshot, whose start or deep-sea
 * button ends in StartDive, which stores the stage and changes scene. All popups share one blur
 * panel, faded by a single tracked coroutine.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class UIManager_StageSelect : MonoBehaviour
{
	/// <summary>
	/// Set in Awake and returned by instance; a later Awake replaces an earlier one.
	/// </summary>
	private static UIManager_StageSelect _instance;

	public Image blurPanel;
	/// <summary>
	/// The blur panel's colour as it was when Awake ran; its alpha is the target when the blur
	/// fades in, because hiding fades it to zero.
	/// </summary>
	private Color blurColor;
	public Color textColor_Lock;
	public Color textColor_Unlock;
	public RectTransform backgroundRT;
	public RectTransform setRT;
	public ScrollRect scrollRect;
	/// <summary>
	/// The island that the snapshot, start and deep-sea buttons act on; OnClick_Stage only moves it
	/// to islands that have been opened and unlocked.
	/// </summary>
	private int selectIdx;

	/// <summary>
	/// Map x positions, filled in the static constructor; setRT is moved to minus a value to centre
	/// that spot, e.g. island 3 at 2100 puts setRT at x -2100.
	/// </summary>
	private static readonly float[] ISLAND_POINTS;
	private static readonly float DREAM_ISLAND_POINT;
	private static readonly float[] BRIDGE_POINTS;

	public List<UIButton_Stage> stageButtonList;
	public GameObject blockPanel;
	public RectTransform[] clouds;
	public CanvasGroup resourceGroup;
	public CanvasGroup rankButtonGroup;
	public Text baitCountText;
	public Text netCountText;
	public Text batteryCountText;
	public SystemMessage systemMessage;
	public Button blurButton;
	public RectTransform bigFish;
	public GameObject dreamWhaleColor;
	public Image[] dreamWhaleColorImages;
	public UI_Mission uiMission;
	public RectTransform backBtnRT;
	public GameObject backBtnObj;
	public RectTransform missionIconRT;

	[SerializeField]
    private StageSelectNyantlantisButton _nyantlantisButton;

	/// <summary>
	/// These item arrays are indexed by the E.ConsumableItem value, and RefreshItemInfo reads
	/// indices 0 to 2, so each needs at least three entries.
	/// </summary>
	public Image[] itemBgImages;
	public GameObject[] itemPriceObjs;
	public GameObject[] itemMaxObjs;
	public Text[] itemPriceTexts;
	public bool[] bItemOpens;

	public CanvasScaler canvasScaler;

	public RankPanel rankPanel;

	public GameObject snapshotPanel;
	public RectTransform snapshotNameTagRT;
	public RectTransform snapshotImageRT;
	public RectTransform snapshotDescRT;
	public RectTransform startButtonRT;
	public RectTransform deepseaButtonRT;
	public Text stageNameText;
	public Image completionImage;
	public Image completionImage_Deep;
	public Text complettionText;
	public Image stageSnapshot;
	public Text stageDescText;
	public Text startButtonText;
	public Text deepseaButtonText;
	public GameObject deepseaLockObj;
	public GameObject deepseaButtonObj;

	public GameObject shipPanel;
	public RectTransform sihpPopupRT;
	public Text shipPopupTitleText;
	public Text shipPopupDescText;
	public Text shipPopupOkButtonText;
	public Text shipPopupBuyButtonText;
	public Image shipPopupOkImage;
	public Image shipPopupBuyImage;

	public WaveInfoPanel _waveInfoPanel;

	[SerializeField]
	private GameObject _nyantlantisParticleObject;
	[SerializeField]
	private StageSelectAdButton _adButton;
	[SerializeField]
	private RectTransform _dreamButtonRectTransform;

	private bool isOpenEvent;
	private bool isAccept;
	/// <summary>
	/// Each coroutine handle lets a new show or hide stop the one still running, so two tweens
	/// never drive the same panel at once.
	/// </summary>
	private Coroutine showRankPanel;
	private Coroutine showSnaphot;
	/// <summary>
	/// isShowBackButton is the state the back button is heading to. Once forceHideBackButton is
	/// set, ShowBackButton no longer shows it, and nothing in this class clears the flag.
	/// </summary>
	private bool isShowBackButton;
	private bool forceHideBackButton;
	private Coroutine setBlurPanel;

	public static UIManager_StageSelect instance
	{
		get
		{
			return _instance;
		}
	}

	/// <summary>
	/// Awake runs before Start, so blurColor and selectIdx are ready when the map is built; the
	/// clamp keeps a saved stage id past the list (say 12 with ten buttons) on the last button, 9.
	/// </summary>
	private void Awake()
	{
		_instance = this;
		blurColor = blurPanel.color;
		// The island of the last dive is the one selected.
		selectIdx = Mathf.Clamp(Global.currentStageId, 0, stageButtonList.Count - 1);
	}

	/// <summary>
	/// Once per ship (no ship, -1, counts as one): the last island it reaches is fully collected and
	/// a further island needs a better ship.
	/// </summary>
	private bool ShouldShowShipTutorial()
	{
		int lastArea = AreaOpenManager.GetLastOpenAreaWithShipId();
		// Example: with lastArea 4, island 5 must exist below DREAM_ID, island 4 must be
		// completed, and the stored ship id (-2 if never stored) must be below the current one.
		// Once ShowShipTutorial stores the current id, the check fails until the ship id grows.
		return lastArea < StageManager.DREAM_ID - 1 && lastArea + 1 < stageButtonList.Count
			&& ChapterDataManager.IsCompletedStage(lastArea)
			&& PlayerPrefs.GetInt("ShipTutorialViewedShipId", -2) < Global.currentShipId;
	}

	private IEnumerator Start()
	{
		// Clicks stay ignored through setup and every unlock animation; the panel is released only
		// at the end of Start.
		blockPanel.SetActive(true);
		snapshotPanel.SetActive(false);
		shipPanel.SetActive(false);
		rankPanel.gameObject.SetActive(false);
		rankPanel.SetOnClose(HideRankPanel);
		int lastViewedArea = AreaOpenManager.GetLastOpenAnimationViewedAreaId();
		for (int i = 0; i < stageButtonList.Count; i++)
		{
			// An island opened since the last visit stays locked until its unlock has been shown.
			bool open = AreaOpenManager.StageOpened(i) && (i >= StageManager.DREAM_ID || i <= lastViewedArea);
			// A button still locked here is what OnClick_Stage checks through its lock icon, even
			// if the save already opens the island.
			UIButton_Stage stageButton = stageButtonList[i];
			stageButton.nameText.text = GetStageName(i);
			stageButton.nameText.color = open ? textColor_Unlock : textColor_Lock;
			stageButton.lockIconGameobject.SetActive(!open);
			foreach (RectTransform line in stageButton.lineObjects)
				line.gameObject.SetActive(open);
		}
		// The dream island is shown only while its stage is open now; the bound check avoids
		// indexing past the list.
		if (StageManager.DREAM_ID < stageButtonList.Count)
			stageButtonList[StageManager.DREAM_ID].gameObject.SetActive(AreaOpenManager.DreamStageOpenNow());
		// Bridges whose animation was already seen are drawn as built.
		_nyantlantisButton.SetBridgeOpen(AreaOpenManager.GetLastNyatlantisOpenAnimationViewedId());
		// The island appears at once only if it is open and its opening animation is not pending;
		// otherwise it stays hidden for ShowAreaOpenAnimation to reveal.
		if (AreaOpenManager.StageOpened(StageManager.NYANTLANTIS_ID) && !AreaOpenManager.ShouldShowNyantlantisIslandAnimation())
			_nyantlantisButton.OpenIsland(false);
		else
			_nyantlantisButton.HideIsland();
		_nyantlantisParticleObject.SetActive(AreaOpenManager.StageOpened(StageManager.NYANTLANTIS_ID));
		RefreshItemInfo();
		_adButton.SetOnClick(OnClickAdButton);
		UpdateAdButton();
		StartCoroutine(BackgroundScroll());
		foreach (RectTransform cloud in clouds)
			StartCoroutine(CloudScroll(cloud));
		// The map jumps to the selected island without a tween.
		SetCenter(selectIdx, 0f, false);
		// After one frame, the islands from lastViewedArea+1 up to the last reachable one are
		// animated in order, e.g. viewed 2 and reachable 4 plays 3 then 4. Each is recorded as it
		// finishes, so a visit that is cut short resumes at the next island.
		yield return null;

		// What the saved progress has opened since the last visit is shown once.
		for (int area = lastViewedArea + 1; area <= AreaOpenManager.GetLastOpenAreaWithShipId() && area < stageButtonList.Count; area++)
			yield return StartCoroutine(ShowAreaOpenAnimation(area));
		if (AreaOpenManager.GetNyantlantisBridgeAnimationShowRange().Any())
			yield return StartCoroutine(ShowAreaOpenAnimation(StageManager.NYANTLANTIS_ID));
		if (ShouldShowShipTutorial())
			yield return StartCoroutine(ShowShipTutorial());
		blockPanel.SetActive(false);
	}

	private IEnumerator ShowShipTutorial()
	{
		// The ship id is recorded before the popup shows, so the tutorial is not repeated for this
		// ship even if the player leaves through the buy button.
		PlayerPrefs.SetInt("ShipTutorialViewedShipId", Global.currentShipId);
		PlayerPrefs.Save();
		shipPopupTitleText.text = GetStageText(661);
		shipPopupDescText.text = GetStageText(662);
		shipPopupOkButtonText.text = GetStageText(663);
		shipPopupBuyButtonText.text = GetStageText(664);
		SetBlurPanel(true, true);
		shipPanel.SetActive(true);
		sihpPopupRT.localScale = Vector3.zero;
		yield return sihpPopupRT.DOScale(1f, 0.3f).SetEase(Ease.OutBack).WaitForCompletion();
		isAccept = false;
		// Either the OK or the Buy handler hides the panel, which ends this wait and lets Start
		// release blockPanel.
		yield return new WaitWhile(() => shipPanel.activeSelf);
	}

	/// <summary>
	/// A normal island: the line to it is drawn and its lock opens. Nyantlantis: the bridges built
	/// since the last visit, then the island once the last bridge stands.
	/// </summary>
	private IEnumerator ShowAreaOpenAnimation(int buttonIndex)
	{
		blockPanel.SetActive(true);
		if (buttonIndex == StageManager.NYANTLANTIS_ID)
		{
			// Read before any bridge is recorded as viewed, and acted on after the bridges.
			bool openIsland = AreaOpenManager.ShouldShowNyantlantisIslandAnimation();
			SetCenterToPosition(new Vector2(-BRIDGE_POINTS[0], setRT.anchoredPosition.y), 0.5f);
			yield return new WaitForSeconds(0.5f);
			foreach (int bridge in AreaOpenManager.GetNyantlantisBridgeAnimationShowRange().ToList())
			{
				// Bridge numbers start at 1: bridge 3 centres BRIDGE_POINTS[2], 7300. A number
				// past the table, such as 10, clamps to the last point, 8100.
				SetCenterToPosition(new Vector2(-BRIDGE_POINTS[Mathf.Min(bridge - 1, BRIDGE_POINTS.Length - 1)], setRT.anchoredPosition.y), 0.3f);
				yield return _nyantlantisButton.ShowBridgeOpenAnimation(bridge - 1);
				// Recorded after each bridge, so a later visit shows only the bridges not yet
				// seen.
				AreaOpenManager.SetLastNyatlantisOpenAnimationViewedId(bridge);
			}
			if (openIsland)
			{
				yield return _nyantlantisButton.OpenIsland(true);
				_nyantlantisParticleObject.SetActive(true);
				Debug.Log("area open: Nyantlantis");
			}
		}
		else
		{
			SetCenter(buttonIndex, 0.5f);
			yield return new WaitForSeconds(0.5f);
			yield return StartCoroutine(ShowLineAnimation(buttonIndex));
			yield return StartCoroutine(ShowStageUnlockAnimation(stageButtonList[buttonIndex]));
			// Recorded only after both animations, so the lock state Start sets on the next visit
			// matches what has been seen.
			AreaOpenManager.SetLastOpenAnimationViewedAreaId(buttonIndex);
			Debug.Log("area open: " + GetStageName(buttonIndex));
		}
		blockPanel.SetActive(false);
	}

	private IEnumerator ShowLineAnimation(int stageID)
	{
		// The lines grow one after another, each stretching its x scale from 0 to 1 over 0.3 s.
		foreach (RectTransform line in stageButtonList[stageID].lineObjects)
		{
			line.gameObject.SetActive(true);
			line.localScale = new Vector3(0f, 1f, 1f);
			yield return line.DOScaleX(1f, 0.3f).WaitForCompletion();
		}
	}

	private IEnumerator ShowStageUnlockAnimation(UIButton_Stage stageButton)
	{
		stageButton.lockIconAnimator.Play("Unlock");
		yield return stageButton.lockIconBackground.DOFade(0f, 0.5f).WaitForCompletion();
		stageButton.lockIconGameobject.SetActive(false);
		stageButton.nameText.color = textColor_Unlock;
		yield return stageButton.myRectTransfom.DOPunchScale(Vector3.one * 0.2f, 0.4f, 10, 1f).WaitForCompletion();
	}

	private void SetCenter(int idx, float time, bool anim = true)
	{
		// The dream id is checked before Nyantlantis. Nyantlantis centres on the last bridge
		// point, 8100, and other ids are clamped to the nine island points (0 to 5600).
		float x = idx == StageManager.DREAM_ID ? DREAM_ISLAND_POINT
			: idx == StageManager.NYANTLANTIS_ID ? BRIDGE_POINTS[BRIDGE_POINTS.Length - 1]
			: ISLAND_POINTS[Mathf.Clamp(idx, 0, ISLAND_POINTS.Length - 1)];
		SetCenterToPosition(new Vector2(-x, setRT.anchoredPosition.y), time, anim);
	}

	private void SetCenterToPosition(Vector2 anchoredPosition, float time, bool anim = true)
	{
		// Stopping the scroll inertia and any earlier tween lets the new target win; with anim
		// false or a zero time the strip jumps there instead.
		scrollRect.StopMovement();
		setRT.DOKill();
		if (anim && time > 0f)
			setRT.DOAnchorPos(anchoredPosition, time).SetEase(Ease.OutCubic);
		else
			setRT.anchoredPosition = anchoredPosition;
	}

	/// <summary>
	/// The background follows the map at half its speed.
	/// </summary>
	private IEnumerator BackgroundScroll()
	{
		while (true)
		{
			SetBackgroundPos(setRT.anchoredPosition);
			yield return null;
		}
	}

	private IEnumerator CloudScroll(RectTransform cloud)
	{
		while (true)
		{
			// Moves 20 units per second left at any frame rate, because the step is scaled by
			// Time.deltaTime.
			SetCloudPos(cloud, cloud.anchoredPosition + Vector2.left * 20f * Time.deltaTime);
			yield return null;
		}
	}

	private void SetBackgroundPos(Vector2 pos)
	{
		// Example: the map at x -2100 puts the background at -1050; the background's own y is
		// kept.
		backgroundRT.anchoredPosition = new Vector2(pos.x * 0.5f, backgroundRT.anchoredPosition.y);
	}

	/// <summary>
	/// A cloud that drifts off the left edge comes back in on the right.
	/// </summary>
	private void SetCloudPos(RectTransform cloud, Vector2 pos)
	{
		// Wraps over a 3000-unit span: a cloud reaching -1510 reappears at 1490.
		if (pos.x < -1500f)
			pos.x += 3000f;
		cloud.anchoredPosition = pos;
	}

	public void OnClick_Rank()
	{
		ShowRankPanel();
	}

	/// <summary>
	/// A locked island refuses with a shake and a message; an open one is centred and its snapshot
	/// shown.
	/// </summary>
	public void OnClick_Stage(int clickedStageId)
	{
		// Ignored while animations run and for ids outside the button list.
		if (blockPanel.activeSelf || clickedStageId < 0 || clickedStageId >= stageButtonList.Count)
			return;
		UIButton_Stage stageButton = stageButtonList[clickedStageId];
		// The lock-icon test also refuses an island that is open in the save but whose unlock has
		// not been shown yet.
		if (!AreaOpenManager.StageOpened(clickedStageId) || stageButton.lockIconGameobject.activeSelf)
		{
			// DOKill(true) completes any running shake first, so the button returns to its place
			// before it shakes again.
			stageButton.myRectTransfom.DOKill(true);
			stageButton.myRectTransfom.DOShakeAnchorPos(0.3f, 10f);
			systemMessage.ShowSystemMessage(GetStageText(660));
			return;
		}
		selectIdx = clickedStageId;
		SetCenter(selectIdx, 0.4f);
		ShowSnapshot(selectIdx);
	}

	public void OnClick_BlurPanel()
	{
		// The rank panel closes before the snapshot. The blur panel's button is only interactable
		// when SetBlurPanel was asked to block.
		if (rankPanel.gameObject.activeSelf)
			HideRankPanel();
		else if (snapshotPanel.activeSelf)
			HideSnapshot();
	}

	public void OnClick_Back()
	{
		if (blockPanel.activeSelf)
			return;
		SceneChanger.instance.SceneChange("Home");
	}

	public void OnClick_Start()
	{
		StartDive(false);
	}

	/// <summary>
	/// The deep sea of an island opens once the island's own sea is fully collected.
	/// </summary>
	public void OnClick_DeepSea()
	{
		// Matches the lock icon that SetSnapshotInfo shows on the deep-sea button.
		if (!HasDeepSea(selectIdx) || !ChapterDataManager.IsCompletedStage(selectIdx))
		{
			deepseaButtonRT.DOKill(true);
			deepseaButtonRT.DOShakeAnchorPos(0.3f, 10f);
			systemMessage.ShowSystemMessage(GetStageText(665));
			return;
		}
		StartDive(true);
	}

	public void OnClick_ShipTutorialOK()
	{
		// Hiding the panel ends the wait in ShowShipTutorial.
		shipPanel.SetActive(false);
		SetBlurPanel(false);
	}

	/// <summary>
	/// The better ship is bought in the store: it opens on its ship panel.
	/// </summary>
	public void OnClick_ShipTutorialBuy()
	{
		isAccept = true;
		shipPanel.SetActive(false);
		Global.isOpenShipPanel = true;
		SceneChanger.instance.SceneChange("Store");
	}

	public void ShowRankPanel()
	{
		if (showRankPanel != null)
			StopCoroutine(showRankPanel);
		showRankPanel = StartCoroutine(CoShowRankPanel());
	}

	public void HideRankPanel()
	{
		if (showRankPanel != null)
			StopCoroutine(showRankPanel);
		showRankPanel = StartCoroutine(CoHideRankPanel());
	}

	private IEnumerator CoShowRankPanel()
	{
		SetBlurPanel(true, true);
		// The rank button group is hidden while the panel is open and shown again by
		// CoHideRankPanel.
		rankButtonGroup.alpha = 0f;
		rankPanel.gameObject.SetActive(true);
		rankPanel.bodyRT.localScale = Vector3.zero;
		yield return rankPanel.bodyRT.DOScale(1f, 0.3f).SetEase(Ease.OutBack).WaitForCompletion();
	}

	private IEnumerator CoHideRankPanel()
	{
		yield return rankPanel.bodyRT.DOScale(0f, 0.2f).WaitForCompletion();
		rankPanel.gameObject.SetActive(false);
		rankButtonGroup.alpha = 1f;
		SetBlurPanel(false);
	}

	public void ShowSnapshot(int idx)
	{
		if (showSnaphot != null)
			StopCoroutine(showSnaphot);
		showSnaphot = StartCoroutine(CoShowSnapshot(idx));
	}

	public void HideSnapshot()
	{
		if (showSnaphot != null)
			StopCoroutine(showSnaphot);
		showSnaphot = StartCoroutine(CoHideSnapshot());
	}

	private IEnumerator CoShowSnapshot(int idx)
	{
		// Filled in first, because the wave-info call below reads whether SetSnapshotInfo turned
		// the deep-sea button on.
		SetSnapshotInfo(idx);
		SetBlurPanel(true, true);
		HideBackButton();
		resourceGroup.alpha = 0f;
		snapshotPanel.SetActive(true);
		_waveInfoPanel.gameObject.SetActive(true);
		_waveInfoPanel.ShowButton(0.2f, deepseaButtonObj.activeSelf);
		snapshotImageRT.localScale = Vector3.zero;
		yield return snapshotImageRT.DOScale(1f, 0.3f).SetEase(Ease.OutBack).WaitForCompletion();
	}

	private IEnumerator CoHideSnapshot()
	{
		// The panel is hidden only after the image has shrunk, then the resources, blur and back
		// button are restored.
		yield return snapshotImageRT.DOScale(0f, 0.2f).WaitForCompletion();
		snapshotPanel.SetActive(false);
		_waveInfoPanel.HideButtonAndDisable();
		resourceGroup.alpha = 1f;
		SetBlurPanel(false);
		ShowBackButton();
	}

	public void ShowWaveInfoPanel(bool deepSea)
	{
		// Started without waiting, so the snapshot shrinks while the wave info opens.
		StartCoroutine(TempHideSnapShot());
		_waveInfoPanel.gameObject.SetActive(true);
		_waveInfoPanel.Show(selectIdx, deepSea);
		_waveInfoPanel.OnClickIndexButton(deepSea);
	}

	public void HideWaveInfoPanel()
	{
		_waveInfoPanel.Hide();
		// Restores the scales that TempHideSnapShot set to zero.
		snapshotImageRT.DOScale(1f, 0.2f);
		snapshotDescRT.DOScale(1f, 0.2f);
	}

	/// <summary>
	/// The snapshot steps aside while the wave info covers it; HideWaveInfoPanel brings it back.
	/// </summary>
	public IEnumerator TempHideSnapShot()
	{
		snapshotDescRT.DOScale(0f, 0.2f);
		yield return snapshotImageRT.DOScale(0f, 0.2f).WaitForCompletion();
	}

	private void SetSnapshotInfo(int idx)
	{
		StageData stageData = StageManager.GetStageData(idx);
		stageNameText.text = GetStageName(idx);
		// Without stage data, the description is empty and the sprite falls back to a name built
		// from the index, e.g. StageSnapshot_4.
		stageDescText.text = stageData != null ? GetStageText(stageData.descKey) : string.Empty;
		stageSnapshot.sprite = ResourceManager.GetSprite(stageData != null && !string.IsNullOrEmpty(stageData.thumbnail) ? stageData.thumbnail : "StageSnapshot_" + idx);
		float completion = GetCompletion(idx);
		completionImage.fillAmount = completion;
		// The percentage is floored: a rate of 0.876 shows "87%".
		complettionText.text = Mathf.FloorToInt(completion * 100f) + "%";
		startButtonText.text = GetStageText(666);
		bool hasDeepSea = HasDeepSea(idx);
		deepseaButtonObj.SetActive(hasDeepSea);
		// The deep sea stays locked until the island's normal sea is completed.
		deepseaLockObj.SetActive(hasDeepSea && !ChapterDataManager.IsCompletedStage(idx));
		deepseaButtonText.text = GetStageText(667);
		completionImage_Deep.fillAmount = hasDeepSea ? GetDeepCompletion(idx) : 0f;
	}

	private static float GetCompletion(int index)
	{
		return GetStageCollectionRate(index);
	}

	private static float GetDeepCompletion(int index)
	{
		int deepId;
		// Zero when the island has no deep-sea entry in the map.
		return StageData.NormalSeaToDeepSeaDictionary != null && StageData.NormalSeaToDeepSeaDictionary.TryGetValue(index, out deepId) ? GetStageCollectionRate(deepId) : 0f;
	}

	private static float GetStageCollectionRate(int stageID)
	{
		return ChapterDataManager.GetCollectionRate(stageID);
	}

	public void OnValueChanged_CheckBackButton(Vector2 pos)
	{
		// The back button stays while the map is near its left end and leaves once scrolled away.
		if (pos.x < 0.1f)
			ShowBackButton();
		else
			HideBackButton();
	}

	public void ShowBackButton()
	{
		// The early return keeps each scroll frame from restarting the grow tween.
		if (isShowBackButton || forceHideBackButton)
			return;
		isShowBackButton = true;
		backBtnObj.SetActive(true);
		backBtnRT.DOKill();
		backBtnRT.DOScale(1f, 0.2f);
	}

	public void HideBackButton()
	{
		// A forced hide still passes this check even when the button is already marked hidden.
		if (!isShowBackButton && !forceHideBackButton)
			return;
		isShowBackButton = false;
		backBtnRT.DOKill();
		// The callback reads the flag only when the shrink ends. A ShowBackButton during the
		// shrink kills this tween first, so the object stays active.
		backBtnRT.DOScale(0f, 0.2f).OnComplete(() => backBtnObj.SetActive(isShowBackButton));
	}

	public void ForceHideBackButton()
	{
		forceHideBackButton = true;
		HideBackButton();
	}

	/// <summary>
	/// Buys one more of the item for the dive at the store's price and picks it for the dive; a
	/// closed item, a full stock or too little money only shake the button.
	/// </summary>
	public void OnClick_ConsumableItem(int id)
	{
		E.ConsumableItem type = (E.ConsumableItem)id;
		int price = GetItemPrice(type);
		// The checks run in order and the first one that fails wins: a closed item, then a full
		// stock, then too little money.
		string refusal = !bItemOpens[id] ? GetStageText(669)
			: UserConsumableItem.CountExceeded(type) ? GetStageText(670)
			: Global.money < price ? GetStageText(668) : null;
		if (refusal != null)
		{
			ShowItemButtonShake(id);
			systemMessage.ShowSystemMessage(refusal);
			return;
		}
		// The new balance is stored before the item is added, and the bought item is also added to
		// the items picked for the dive.
		Global.money -= price;
		DBManager.SetMoney(Global.money);
		UserConsumableItem.AddItemCount(type, 1);
		PlayerData.selectedConsumableItem.Add(type);
		ShowItemButtonPunch(id);
		RefreshItemInfo();
	}

	private void ShowItemButtonPunch(int id)
	{
		itemBgImages[id].rectTransform.DOKill(true);
		itemBgImages[id].rectTransform.DOPunchScale(Vector3.one * 0.2f, 0.3f, 10, 1f);
	}

	private void ShowItemButtonShake(int id)
	{
		itemBgImages[id].rectTransform.DOKill(true);
		itemBgImages[id].rectTransform.DOShakeAnchorPos(0.3f, 10f);
	}

	public void RefreshItemInfo()
	{
		// The order of these texts must follow E.ConsumableItem: index 0 bait, 1 net, 2 battery.
		Text[] countTexts = { baitCountText, netCountText, batteryCountText };
		for (int i = 0; i < countTexts.Length; i++)
		{
			E.ConsumableItem type = (E.ConsumableItem)i;
			bool max = UserConsumableItem.CountExceeded(type);
			countTexts[i].text = UserConsumableItem.GetItemCount(type).ToString();
			itemBgImages[i].color = bItemOpens[i] ? Color.white : Color.gray;
			// An open item shows its price, or the max label once its stock is full; a closed item
			// shows neither and is greyed.
			itemPriceObjs[i].SetActive(bItemOpens[i] && !max);
			itemMaxObjs[i].SetActive(bItemOpens[i] && max);
			itemPriceTexts[i].text = GetItemPrice(type).ToString();
		}
	}

	/// <summary>
	/// Used up for today, waiting out the time between two ads, or ready.
	/// </summary>
	private void UpdateAdButton()
	{
		if (!AdWatchTimeContainer.CanWatchAd(E.AdPlace.ShopBonusItem))
		{
			_adButton.SetToEnd();
			return;
		}
		System.TimeSpan leftTime = AdWatchTimeContainer.GetLeftTime(E.AdPlace.ShopBonusItem);
		if (leftTime > System.TimeSpan.Zero)
			_adButton.SetWaitTime(leftTime);
		else
			_adButton.SetEnable(true);
	}

	/// <summary>
	/// A fully watched ad gives one of each consumable item.
	/// </summary>
	private void OnClickAdButton()
	{
		// Disabled at once so the ad cannot be started twice. The callback resets the button
		// whether or not the ad was fully watched.
		_adButton.SetEnable(false);
		AdWrapper.Inst.ShowAd(E.AdPlace.ShopBonusItem, delegate (bool isSuccess)
		{
			if (isSuccess)
			{
				AdWatchTimeContainer.OnAdWatched(E.AdPlace.ShopBonusItem);
				UserConsumableItem.AddAllType(1);
				RefreshItemInfo();
			}
			UpdateAdButton();
		});
	}

	private void SetBlurPanel(bool isBlur = true, bool isBlock = false, float duration = 0.4f)
	{
		// Input settings change at once, before the fade: raycastTarget sets whether the panel
		// catches taps, and interactable sets whether a tap on it closes a popup.
		blurButton.interactable = isBlock;
		blurPanel.raycastTarget = isBlur;
		// A new call stops a fade still running, so the last call decides the final state.
		if (setBlurPanel != null)
			StopCoroutine(setBlurPanel);
		setBlurPanel = StartCoroutine(CoSetBlurPanel(isBlur, duration));
	}

	private IEnumerator CoSetBlurPanel(bool isBlur, float duration = 0.4f)
	{
		// Activated before a fade in and deactivated only after a fade out ends; a fade out that
		// is stopped part-way leaves the panel active.
		if (isBlur)
			blurPanel.gameObject.SetActive(true);
		yield return blurPanel.DOFade(isBlur ? blurColor.a : 0f, duration).WaitForCompletion();
		if (!isBlur)
			blurPanel.gameObject.SetActive(false);
		setBlurPanel = null;
	}

	static UIManager_StageSelect()
	{
		// Islands sit 700 units apart, the dream island 700 after the last one, and the bridges
		// 200 apart from 6900.
		ISLAND_POINTS = new float[] { 0f, 700f, 1400f, 2100f, 2800f, 3500f, 4200f, 4900f, 5600f };
		DREAM_ISLAND_POINT = 6300f;
		BRIDGE_POINTS = new float[] { 6900f, 7100f, 7300f, 7500f, 7700f, 7900f, 8100f };
	}

	/// <summary>
	/// Sends the player to the dive at the selected island: the stage (and sea) are set and kept
	/// before the Ingame scene loads; a first dive, before the fish tutorial is finished, is the
	/// Tutorial scene's. A locked island is refused.
	/// </summary>
	private void StartDive(bool deepSea)
	{
		// Ignored while a scene change is already running.
		if (SceneChanger.instance.ChangingNow || !AreaOpenManager.StageOpened(selectIdx))
			return;
		WaveManager.DeepSea = deepSea;
		DataManager.instance.userData.stage = selectIdx;
		Global.currentStageId = selectIdx;
		// Playing the dream stage stores the day and closes that stage.
		if (selectIdx == StageManager.DREAM_ID)
		{
			AreaOpenManager.SaveLastDreamStagePlayDay(Global.day);
			AreaOpenManager.SetDreamStageOpen(false);
		}
		// Saved before the scene changes, so the chosen stage and sea are kept.
		Global.SaveServerData();
		Debug.Log("dive: stage " + selectIdx + (deepSea ? " deep sea" : ""));
		SceneChanger.instance.SceneChange(TutorialManager.isActive ? "Tutorial" : "Ingame");
	}

	private static int GetItemPrice(E.ConsumableItem type)
	{
		// The price of a single item; any type other than Bait or Net is priced as a battery.
		switch (type)
		{
			case E.ConsumableItem.Bait:
				return StoreManager.instance.GetPrice_Bait(1);
			case E.ConsumableItem.Net:
				return StoreManager.instance.GetPrice_Net(1);
			default:
				return StoreManager.instance.GetPrice_Battery(1);
		}
	}

	private static bool HasDeepSea(int idx)
	{
		int deepId;
		// A deep sea needs both an entry in the map and stage data for the deep id it maps to.
		return StageData.NormalSeaToDeepSeaDictionary != null && StageData.NormalSeaToDeepSeaDictionary.TryGetValue(idx, out deepId) && StageData.Dictionary.ContainsKey(deepId);
	}

	private static string GetStageName(int idx)
	{
		StageData stageData = StageManager.GetStageData(idx);
		// Without stage data the title id is 641 plus the index, e.g. island 2 reads text 643.
		return GetStageText(stageData != null ? stageData.titleKey : 641 + idx);
	}

	// A text of the stage table by id; empty when there is none.
	private static string GetStageText(int id)
	{
		// Searches the whole table on each call and takes the first match; the result is also
		// empty when the table is not loaded.
		DataManager.Text.Info info = DataManager.instance.stageTextData == null ? null : DataManager.instance.stageTextData.FirstOrDefault(x => x.id == id);
		return info != null ? info.text : string.Empty;
	}
}
