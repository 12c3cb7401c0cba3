/*
 * Runs the in-game HUD. Awake publishes this component as a static instance and closes the pause
 * and offset panels. Start waits one frame, then feeds the player's oxygen updates to the air tank
 * and sets up the item buttons. The pause and resume buttons go through PauseMenu, which sets
 * Global.isPause and runs a single show or hide coroutine that slides the pause container. Other
 * buttons show the cursor offset, start the result, or change oxygen, waves and item stock.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIManager_Ingame : MonoBehaviour
{
	/// <summary>
	/// Set in Awake, so it stays null until this component has woken, and a later instance replaces
	/// an earlier one.
	/// </summary>
	private static UIManager_Ingame _instance;

	public RectTransform dayTextRT;

	public CanvasGroup dayTextGroup;

	public Text dayCounterText;

	public Text dayEventText;

	public TalkBox talkBox;

	public Image blurPanel;

	private Color blurColor;

	public Image distortPanel;

	public CanvasScaler canvasScaler;

	public CanvasScaler subCanvasScaler;

	public TutorialPanel tutorialPanel;

	public RectTransform pauseButtonRT;

	public GameObject pausePanel;

	public RectTransform resumeButtonRT;

	public RectTransform homeButtonRT;

	public RectTransform optionButtonRT;

	public RectTransform pauseContainerRT;

	public Text dayText;

	public GameObject optionPanel;

	public AudioProgressBar audioProgressBar_SFX;

	public AudioProgressBar audioProgressBar_BGM;

	public Text offsetInfoText;

	public GameObject offsetPanelObj;

	public Text offsetNameText;

	public Text offsetResetText;

	public RectTransform comboGroupRT;

	public Text comboText;

	public ComboText comboTextComp;

	public Gradient comboColor;

	public Image guageImage;

	public RectTransform guageRT;

	public ResourceGain[] resourceGains;

	private int resourceGainPoolIdx;

	public RectTransform itemContainer;

	public UIButton_Item[] itemButtons;

	public UIButton_HarpoonFire screenButton;

	public RectTransform pointerRT;

	[SerializeField]
	public GatlingCrosshair _gatlingCrosshair;

	public Image pointerImage;

	public Image rangeImage;

	public E.ConsumableItem currentPointerType;

	private Color pointerColorOrigin;

	public RectTransform wavePointRT;

	public RectTransform wavePointGoalRT;

	public Text currentWaveText;

	public RectTransform moneyRectTransfom;

	public RectTransform fishCountRectTransfom;

	public Image fishCountImage;

	public Text fishCountText;

	public UIAirTank airTank;

	public TalkBox[] fishTalkboxs;

	public Image[] cursorImages;

	public HudObject[] newCursors;

	public Popup_Continue continuePopup;

	public SystemMessage systemMessage;

	public Camera lightMaskCamera;

	public GameObject lightMaskPanel;

	public RawImage lightMaskImage;

	public GameObject characterButton;

	public Animator fingerAnim;

	public FishContainer fishContainer;

	public UI_Mission uiMission;

	[SerializeField]
	private ClickDistortPanel _distortPanel;

	[SerializeField]
	private Image _whitePanel;

	public Text testText;

	public Text testText2;

	public Canvas MainCanvas;

	private bool _setWaveProgresss;

	private Sprite mNewCursor;

	private bool bPointer;

	/// <summary>
	/// Holds the running show or hide coroutine, or null once it ends; PauseMenu stops it before
	/// starting another so two slides never drive the panel at once.
	/// </summary>
	private Coroutine pauseMenu;

	private Coroutine hudMenu;

	/// <summary>
	/// The anchored position the pause container slides back to when the menu hides.
	/// </summary>
	public static readonly Vector2 PAUSE_BUTTON_ANCHOR_POS;

	private Coroutine _tutorialPanel;

	public static UIManager_Ingame instance
	{
		get
		{
			return _instance;
		}
	}

	private void Awake()
	{
		// Awake runs before any Start in the scene, so other scripts can read instance from their
		// Start onward.
		_instance = this;
		// Both panels start closed whatever state the scene saved them in.
		pausePanel.SetActive(false);
		offsetPanelObj.SetActive(false);
	}

	public void EntangleInterface(bool isShow)
	{
	}

	public static float GetUiScale()
	{
		float result = 0f;
		return result;
	}

	public void ShowPointer(E.ConsumableItem type)
	{
	}

	private void OnOxygenUpdate(float value)
	{
		// Called through the PlayerCharacter event subscribed in Start; the value is passed
		// straight to the tank.
		airTank.Refresh(value);
	}

	public ClickDistortPanel GetDistortPanel()
	{
		return null;
	}

	public void HidePointer()
	{
	}

	public void SetPointerPos(Vector2 pos)
	{
	}

	private void LateUpdate()
	{
	}

	public void StopShowWaveProgress()
	{
	}

	public void ShowFishExpression(CatchableObject target, float size, E.FishExpression type)
	{
	}

	public void HideFishExpression(CatchableObject target)
	{
	}

	public void ShowCursor(CatchableObject target, float size, E.CursorType cursorType = E.CursorType.New)
	{
	}

	private static Sprite GetMissionCursorSprite()
	{
		return null;
	}

	public void HideCursor(CatchableObject target)
	{
	}

	public void SetResourceGain(int value, Vector3 pos, E.ResourceType type)
	{
	}

	public void SetNextWave(int wave)
	{
		// For example, wave 3 shows as "3".
		currentWaveText.text = wave.ToString();
	}

	public void HighlightUseItemButton(E.ConsumableItem type)
	{
	}

	public void ShowAllItemButtons()
	{
	}

	public void ComboEffect(int combo)
	{
	}

	/// <summary>
	/// Pausing stops the game's time; the menu is shown or hidden over unscaled time.
	/// </summary>
	private void PauseMenu(bool show)
	{
		// The flag changes at once, before the slide ends, so the guards in OnClick_Pause and
		// OnClick_Resume see the new state and ignore a second tap.
		Global.isPause = show;
		if (pauseMenu != null)
			StopCoroutine(pauseMenu);
		// Only the latest request decides where the panel ends up and whether it ends active.
		pauseMenu = StartCoroutine(show ? CoShowPauseMenu() : CoHidePauseMenu());
	}

	private IEnumerator CoShowPauseMenu()
	{
		// The panel is turned on first so it can be seen while it slides in.
		pausePanel.SetActive(true);
		// SetUpdate(true) makes the 0.2 second tween ignore Time.timeScale, so it still plays
		// while the game's time is stopped.
		yield return pauseContainerRT.DOAnchorPos(Vector2.zero, 0.2f).SetUpdate(true).WaitForCompletion();
		pauseMenu = null;
	}

	public void ShowBlur(float fadeInDuration, Color blurColor)
	{
	}

	public void PunchBlur(float duration, Color blurColor)
	{
	}

	private void FadeOutBlur(float duration, Color blurColor)
	{
	}

	private IEnumerator CoHidePauseMenu()
	{
		// The panel stays active until the slide out completes, and only then is hidden.
		yield return pauseContainerRT.DOAnchorPos(PAUSE_BUTTON_ANCHOR_POS, 0.2f).SetUpdate(true).WaitForCompletion();
		pausePanel.SetActive(false);
		pauseMenu = null;
	}

	public void HUDMenu(bool show = false)
	{
	}

	private IEnumerator CoShowHUDMenu()
	{
		return null;
	}

	private IEnumerator CoHideHUDMenu()
	{
		return null;
	}

	public void ShowTutorialPanel()
	{
		// The tutorial always opens at its Tuto_Fish state.
		tutorialPanel.StartTutorial(E.TutorialState.Tuto_Fish);
	}

	public void HideTutorialPanel()
	{
		tutorialPanel.gameObject.SetActive(false);
	}

	private IEnumerator CoShowTutorialPanel()
	{
		return null;
	}

	private IEnumerator CoHideTutorialPanel()
	{
		return null;
	}

	public void OnClick_Pause()
	{
		// Pausing works only while the game state is Playing and no pause is in effect.
		if (GameManager.instance.state != E.IngameState.Playing || Global.isPause)
			return;
		PauseMenu(true);
	}

	public void OnClick_Resume()
	{
		if (!Global.isPause)
			return;
		PauseMenu(false);
	}

	/// <summary>
	/// Ends the dive from the pause menu: time runs again and the catch goes to the result.
	/// </summary>
	public void OnClick_Result()
	{
		// The pause is cleared before Result is called.
		PauseMenu(false);
		GameManager.instance.Result();
	}

	public void OnClick_Option()
	{
	}

	public void OnClick_CloseOption()
	{
	}

	/// <summary>
	/// Shows the aim offset kept in Global.cursorOffset.
	/// </summary>
	public void OnClick_ShowOffsetInfo()
	{
		offsetPanelObj.SetActive(true);
		offsetNameText.text = "Offset";
		// Each axis gets two decimals; an offset of (0.5, -1.234) shows as "0.50, -1.23".
		offsetInfoText.text = Global.cursorOffset.x.ToString("0.00") + ", " + Global.cursorOffset.y.ToString("0.00");
		offsetResetText.text = "Reset";
	}

	public void OnClick_HideOffsetInfo()
	{
		offsetPanelObj.SetActive(false);
	}

	public void OnClick_Character()
	{
	}

	// Debug buttons: a tenth of the tank up or down, the next wave, one more of each item.
	public void OnClick_AirUp()
	{
		// This adds a fixed 10 units whatever the tank's maximum is.
		PlayerCharacter.instance.AddOxygen(10f);
	}

	public void OnClick_AirDown()
	{
		// This removes a tenth of the maximum; with a maximum of 200, that is 20.
		PlayerCharacter.instance.UseOxygen(PlayerCharacter.instance.GetMaxOxygen() * 0.1f);
	}

	public void OnClick_WaveSkip()
	{
		FishFactory.Instance.SkipWave();
	}

	public void OnClick_AddItem()
	{
		// Adds one of every item type to the stock.
		UserConsumableItem.AddAllType(1);
		// Each button then reads its stock again so the counts on screen match.
		foreach (UIButton_Item button in itemButtons)
			button.SetStock();
	}

	private IEnumerator Start()
	{
		// Waiting one frame lets every object's Awake and Start in the first frame run before
		// PlayerCharacter.instance is read.
		yield return null;
		PlayerCharacter.instance.OnOxygenUpdate += OnOxygenUpdate;
		fishCountText.text = "0";
		// One button per consumable item, in the items' order (bait, net, battery).
		for (int i = 0; i < itemButtons.Length; i++)
		{
			// Button i is given the enum value i, so the array order must follow the
			// E.ConsumableItem order, and a button past the last defined value would get an
			// undefined item.
			itemButtons[i].Init((E.ConsumableItem)i);
			itemButtons[i].SetStock();
		}
	}

	public IEnumerator Quit()
	{
		return null;
	}

	private YieldInstruction FadeDistortPanel()
	{
		return null;
	}

	private YieldInstruction FadeIstortPanelDreamStage()
	{
		return null;
	}

	private void SetDayText()
	{
	}

	private void ShowTutorialIfNeeded()
	{
	}
}
