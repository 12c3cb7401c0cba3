using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManager_StageSelect : MonoBehaviour
{
	private static UIManager_StageSelect _instance;

	public Image blurPanel;
	private Color blurColor;
	public Color textColor_Lock;
	public Color textColor_Unlock;
	public RectTransform backgroundRT;
	public RectTransform setRT;
	public ScrollRect scrollRect;
	private int selectIdx;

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

	/// <summary>
	/// Private but serialized, so this reference is assigned in the Inspector rather than in code.
	/// </summary>
	[SerializeField]
    private StageSelectNyantlantisButton _nyantlantisButton;

	/// <summary>
	/// The item arrays are declared side by side for the consumable item buttons, and
	/// OnClick_ConsumableItem takes an int id for each item.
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

	/// <summary>
	/// Assigned in the Inspector, like the other serialized private fields below.
	/// </summary>
	[SerializeField]
	private GameObject _nyantlantisParticleObject;
	[SerializeField]
	private StageSelectAdButton _adButton;
	[SerializeField]
	private RectTransform _dreamButtonRectTransform;

	private bool isOpenEvent;
	private bool isAccept;
	/// <summary>
	/// These three fields hold the Coroutine handles returned by StartCoroutine for the rank panel,
	/// snapshot and blur transitions.
	/// </summary>
	private Coroutine showRankPanel;
	private Coroutine showSnaphot;
	private bool isShowBackButton;
	private bool forceHideBackButton;
	private Coroutine setBlurPanel;

	public static UIManager_StageSelect instance
	{
		get
		{
			return null;
		}
	}

	private void Awake()
	{
	}

	private bool ShouldShowShipTutorial()
	{
		return default(bool);
	}

	/// <summary>
	/// Unity runs a Start that returns IEnumerator as a coroutine, so this setup can yield across
	/// frames.
	/// </summary>
	private IEnumerator Start()
	{
		return null;
	}

	private IEnumerator ShowShipTutorial()
	{
		return null;
	}

	private IEnumerator ShowAreaOpenAnimation(int buttonIndex)
	{
		return null;
	}

	private IEnumerator ShowLineAnimation(int stageID)
	{
		return null;
	}

	private IEnumerator ShowStageUnlockAnimation(UIButton_Stage stageButton)
	{
		return null;
	}

	/// <summary>
	/// Takes a stage index, while SetCenterToPosition takes an anchored position directly; passing
	/// anim as false asks for the move without animation.
	/// </summary>
	private void SetCenter(int idx, float time, bool anim = true)
	{
	}

	private void SetCenterToPosition(Vector2 anchoredPosition, float time, bool anim = true)
	{
	}

	private IEnumerator BackgroundScroll()
	{
		return null;
	}

	private IEnumerator CloudScroll(RectTransform cloud)
	{
		return null;
	}

	private void SetBackgroundPos(Vector2 pos)
	{
	}

	private void SetCloudPos(RectTransform cloud, Vector2 pos)
	{
	}

	public void OnClick_Rank()
	{
	}

	public void OnClick_Stage(int clickedStageId)
	{
	}

	public void OnClick_BlurPanel()
	{
	}

	public void OnClick_Back()
	{
	}

	public void OnClick_Start()
	{
	}

	public void OnClick_DeepSea()
	{
	}

	public void OnClick_ShipTutorialOK()
	{
	}

	public void OnClick_ShipTutorialBuy()
	{
	}

	public void ShowRankPanel()
	{
	}

	public void HideRankPanel()
	{
	}

	private IEnumerator CoShowRankPanel()
	{
		return null;
	}

	private IEnumerator CoHideRankPanel()
	{
		return null;
	}

	public void ShowSnapshot(int idx)
	{
	}

	public void HideSnapshot()
	{
	}

	private IEnumerator CoShowSnapshot(int idx)
	{
		return null;
	}

	private IEnumerator CoHideSnapshot()
	{
		return null;
	}

	/// <summary>
	/// The deepSea flag chooses between the normal and the deep-sea stage info.
	/// </summary>
	public void ShowWaveInfoPanel(bool deepSea)
	{
	}

	public void HideWaveInfoPanel()
	{
	}

	public IEnumerator TempHideSnapShot()
	{
		return null;
	}

	private void SetSnapshotInfo(int idx)
	{
	}

	/// <summary>
	/// GetCompletion and GetDeepCompletion are static and take a stage index, so they read no state
	/// from this instance.
	/// </summary>
	private static float GetCompletion(int index)
	{
		return default(float);
	}

	private static float GetDeepCompletion(int index)
	{
		return default(float);
	}

	private static float GetStageCollectionRate(int stageID)
	{
		return default(float);
	}

	/// <summary>
	/// The Vector2 parameter matches ScrollRect.onValueChanged, so this can be bound to
	/// scrollRect's scroll event in the Inspector.
	/// </summary>
	public void OnValueChanged_CheckBackButton(Vector2 pos)
	{
	}

	public void ShowBackButton()
	{
	}

	public void HideBackButton()
	{
	}

	public void ForceHideBackButton()
	{
	}

	public void OnClick_ConsumableItem(int id)
	{
	}

	private void ShowItemButtonPunch(int id)
	{
	}

	private void ShowItemButtonShake(int id)
	{
	}

	public void RefreshItemInfo()
	{
	}

	private void UpdateAdButton()
	{
	}

	private void OnClickAdButton()
	{
	}

	/// <summary>
	/// Blur on, no input blocking and a 0.4-second fade are the defaults; CoSetBlurPanel takes the
	/// same 0.4-second default, so both entry points match unless a caller passes its own duration.
	/// </summary>
	private void SetBlurPanel(bool isBlur = true, bool isBlock = false, float duration = 0.4f)
	{
	}

	private IEnumerator CoSetBlurPanel(bool isBlur, float duration = 0.4f)
	{
		return null;
	}
}
