using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class UIManager_Collection : MonoBehaviour
{
	private static UIManager_Collection _instance;
	public static UIManager_Collection instance { get { return _instance; } }
	private static readonly Color32 bestSizeText_default = new Color32(166, 166, 166, 255);
	private static readonly Color32 bestSizeText_best = new Color32(255, 255, 170, 255);

	public Material uiDefaultColorMaterial;
	public Material uiGrayColorMaterial;
	public Material[] fishDefaultColorMaterial;
	public Material[] fishGrayColorMaterial;
	public RectTransform scrollSnapRectTransfom;
	public UIScrollSnap_Collection scrollSnap;
	public Text descText;
	public GameObject catObject;
	public GameObject broObject;
	public Animator catAnimator;
	public Animator broAnimator;
	public GameObject broEyeTwinkle;
	public Image catImage;
	public Image broImage;
	public TalkBox talkbox;
	public TalkBox shareTalkbox;
	public FlowerPot flowerpot;
	public ResourceGain[] resourceGains;
	private int resourceGainPoolIdx;
	public TutorialPanel tutorialPanel;
	public Image tutorialBlockImage;
	public CanvasScaler canvasScaler;
	public RectTransform collectionListRT;
	private float screenHeight;
	private float scrollSnapTargetPos;
	private bool bTouch;
	private bool bTabChange;
	private Vector2 touchPos;
	public Image[] tabIconImages;
	public GameObject[] rewardTabObj;

	[SerializeField]
	private CollectionStageListPanel _stageListPanel;

	[SerializeField]
	private CollectionCompleteGauge _completionGauge;

	[SerializeField]
	private TalkBox _newTalkBox;

	[SerializeField]
	private Image _radarIslandImage;

	private bool _inDeepSea;
	private int _currentStageId;
	private int _currentVerticalScrollId;
	private bool _catIsShown;
	private int _fishIndex;
	private Coroutine tabChange;
	private Coroutine _tutorialPanel;

	private static Sprite GetIslandSprite(StageData stageData)
	{
		return ResourceManager.instance.GetSpriteFromAtlas(
			stageData.island_atlas_icon,
			stageData.island_atlas_icon + (stageData.isClear ? "_on" : "_off"));
	}
		
	private void ShowCharacterGroup()
	{
		if (_catIsShown == false)
		{
			return;
		}

		catObject.SetActive(true);
		broObject.SetActive(true);
		integrated.SetActive(true);
	}
	
	private void HideCharacterGroup()
	{
		catObject.SetActive(false);
		broObject.SetActive(false);
		integrated.SetActive(false);
	}
	
	private void SetStageListPanel()
	{
		var deepSeaList = new List<CollectionStageSelectCellData>();
		var normalSeaList = new List<CollectionStageSelectCellData>();
		
		foreach (var x in _stageList.Where(x => x.Value.collectiblefishList.Count != 0))
		{
			var stageData = x.Value;
			var diverFish = stageData.collectiblefishList[0];
			var cert = UserInfoManager.instance.GetFishCertification(diverFish.fishData.id);
			var keepData = new SETUPMINIGAME_STAGE() { keep = new KeepFishData(cert.keepCm, cert.weight) };
			var kingSizeInfo = new KingSizeInfo(keepData, diverFish);
			
			var cellData = new CollectionStageSelectCellData()
			{
				Data = stageData,
				OnClick = OnClick_StageButton,
				kingSizeInfo = kingSizeInfo,
				completeInfo = UserInfoManager.instance.GetStageKingSizeCompleteInfo(stageData.id),
				// 테마에 따라서 배경 이미지를 선택함
				islandImage = GetIslandSprite(stageData),
			};
			
			if (stageData.id == 15)
			{
				normalSeaList.Insert(0, cellData);
				continue;
			}
			
			if (stageData.diving_depth >= 1500)
				deepSeaList.Add(cellData);
			else
				normalSeaList.Add(cellData);
		}

		SetScrollToGroupIdAndDeepsea(1, false);
		scrollSnap.SetList(normalSeaList);
		cscs.SetStampData(normalSeaList);
		bottleScrollSnap.SetItems(normalSeaList.ConvertAll(x => x as ScrollSnapCell));

		SetScrollToGroupIdAndDeepsea(5, true);
		cscs.SetStampData(deepSeaList);
		scrollSnap.SetList(deepSeaList);
		_normalSeaList = normalSeaList;
		_deepSeaList = deepSeaList;
	}

	private void SetScrollToGroupIdAndDeepsea(int groupId, bool deepSea)
	{
		int StageId = _stageList
			.Where(x => x.Value.group_id == groupId && x.Value.diving_depth >= 1500 == deepSea)
			.Select(x => (int?) x.Key)
			.FirstOrDefault() ?? -1;

		SetScrollAndRadarToStage(StageId);
	}

	private void SetScrollAndRadarToStage(int stageId)
	{
		var stageData = _stageList[stageId];

		if (stageData.diving_depth >= 1500)
		{
			scrollSnap.MoveToCellIdx(0);
			scrollSnap.spotCell.Init(stageId);
			if (_currentStageId == 0)
				scrollSnap.spotCell.moveTransform.localPosition = Vector3.zero;
			
			blackCover_deepSea.raycastTarget = true;
			normalSeaImage.raycastTarget = false;
		}
		else
		{
			var index = stageData.diving_depth < 0 ? 0 : stageData.diving_depth;
			index = index / 4000;
			scrollSnap.MoveToCellIdx(index);
			scrollSnap.spotCell.Init(stageId);
			if (_currentStageId == 0)
				scrollSnap.spotCell.moveTransform.localPosition = Vector3.zero;
			
			blackCover_deepSea.raycastTarget = false;
			normalSeaImage.raycastTarget = true;
		}
	}

	private static Sprite GetDefaultBoardSprite(bool rare) => ResourceManager.instance.GetSpriteFromAtlas("ui_collectionmap", rare ? "collection_board_green_2" : "collection_board_green_1");
	private static Sprite GetBestBoardSprite(bool rare) => ResourceManager.instance.GetSpriteFromAtlas("ui_collectionmap", rare ? "collection_board_red_2" : "collection_board_red_1");

	private void Update()
	{
		_talkbox.Parent.position = catObject.activeInHierarchy 
			? catImage.transform.position 
			: broImage.transform.position;

		if (Input.GetMouseButtonDown(0))
		{
			if (bTabChange == false)
			{
				bTouch = true;
				touchPos = Input.mousePosition;
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			bTouch = false;

			if (talkbox.touchable == false)
			{
				talkbox.touchable = true;
				talkbox.TypingDone();
			}
		}

		if (bTouch)
		{
			if (Input.mousePosition.y - touchPos.y <= -100)
			{
				bTouch = false;
				scrollSnap.NextPage();
			}
			else if (Input.mousePosition.y - touchPos.y >= 100)
			{
				bTouch = false;
				scrollSnap.PrevPage();
			}
		}
	}

	public void SetFishToIdx( int idx )
	{
		currentStageIdx = Mathf.Clamp(idx, 0, scrollList.Count - 1);

		StopAllCoroutines();

		StartCoroutine(CoVerticalScrollToIndex(currentStageIdx));

		SetCheckAnimation((StageLevel)currentStageIdx);

		UserInfoManager.instance.SetNewOpenStageList((StageLevel)currentStageIdx);

		UserInfoManager.instance.SetCollectionRedDotStageData((StageLevel)currentStageIdx);
	
		integrated.GetComponentInChildren<CollectionCharIntegrated>().StartUp((StageLevel)currentStageIdx);

		if (UserInfoManager.instance.cullection_Reddot_stageArr.Contains(currentStageIdx))
		{
			UserInfoManager.instance.cullection_Reddot_stageArr.Remove(currentStageIdx);
			redDotTabObj[currentStageIdx].SetActive(false);
		}

	}

	public CollectionManager.CollectionInfo GetCurrentStageIndexedFish(int idx)
	{
		if (currentStageIdx == 0)
			return UserInfoManager.instance.GetCollectionAt(collectionListRT.position,false,idx);
		else if (currentStageIdx == 1)
			return UserInfoManager.instance.GetCollectionAt(collectionListRT.position,false,idx+3);
		else if (currentStageIdx == 2)
			return UserInfoManager.instance.GetCollectionAt(collectionListRT.position,false,idx+6);
		else if (currentStageIdx == 3)
			return UserInfoManager.instance.GetCollectionAt(collectionListRT.position,false,idx+9);
		else if (currentStageIdx == 4)
			return UserInfoManager.instance.GetCollectionAt(collectionListRT.position,false,idx+12);
		else
			return default;
	}
	
	private void SetCurrentStageIndexedFishInfo(int idx, CollectionManager.CollectionInfo collectionInfo)
	{
		// 물고기 보유 여부에 따른 상단 타이틀(이름) 및 하단 텍스트(힌트) 변경
		if (currentStageIdx == 0)
		{
			fishes[idx].GetComponent<CollectionCell>().SetCurrentStageCellInfo(collectionInfo.level);
		}

		else if (currentStageIdx == 1)
		{
			fishes[idx].GetComponent<CollectionCell>().SetCurrentStageCellInfo(collectionInfo.level);
		}

		else if (currentStageIdx == 2)
		{
			fishes[idx].GetComponent<CollectionCell>().SetCurrentStageCellInfo(collectionInfo.level);
		}

		else if (currentStageIdx == 3)
		{
			fishes[idx].GetComponent<CollectionCell>().SetCurrentStageCellInfo(collectionInfo.level);
		}
	}


	public void GetReward_KingSize(int idx)
	{
		var collectionInfo = GetCurrentStageIndexedFish(idx);
		
		// 보상을 받지 않았고 잡은 물고기 존재 --> 제왕 아이콘 표시
		if (collectionInfo.bReward == false && collectionInfo.level > 0)
		{
			CollectionCell[] fishCollections;

			if (currentStageIdx == 0)
				fishCollections = fishes.Take(3).ToArray();
			else if (currentStageIdx == 1)
				fishCollections = fishes.Skip(3).Take(3).ToArray();
			else if (currentStageIdx == 2)
				fishCollections = fishes.Skip(6).Take(3).ToArray();
			else if (currentStageIdx == 3)
				fishCollections = fishes.Skip(9).Take(3).ToArray();
			else if (currentStageIdx == 4)
				fishCollections = fishes.Skip(12).Take(3).ToArray();
			else
				fishCollections = fishes.Take(3).ToArray();
			
			CollectionCell fish_collectioncell = fishCollections[idx];
			fish_collectioncell.TestCheck();
		}
	}

	public void HideMenu()
	{
		StopAllCoroutines();
		StartCoroutine(CoVerticalScrollToIndex(currentStageIdx));
		UserInfoManager.instance.SetTutorialDone();
		UserInfoManager.instance.SetNewOpenStageList(StageLevel.S1);
		UIManager.instance.mapWindow.ChageBottomNavi();
		GetComponent<FlyIn>().PlayFlyOutSequence(() => gameObject.SetActive(false));
		
		_stageListPanel.RefreshCellsVisibility(false);
		_completionGauge.RefreshCellsVisibility(false);

		//홈화면 튜토리얼 출력.
		Storage.instance.SaveActivity((int)ActivityAt.SCENE_AT, 1);
		UIManager.instance.uiOption.GetComponent<UIManagerLobby>().TutorialCheckTwo(0);
	}
	
	private IEnumerator CoVerticalScrollToIndex(int verticalScrollIndex)
	{
		var diff = (currentStageIdx - _currentVerticalScrollId);

		if (Mathf.Abs(diff) > 0)
		{
			InputBlock.touchable = false;
			bTabChange = true;

			scrollSnap.MoveByOffset(scrollSnap.scrollPlateSpace * diff, () =>
			{
				InputBlock.touchable = true;
				bTabChange = false;
			});
		}

		_currentVerticalScrollId = verticalScrollIndex;

		yield return new WaitForSeconds(0.5f);

		var resultSprite = ResourceManager.instance.GetSpriteFromAtlas("ui_collectionmap", $"map_frame_0{verticalScrollIndex}");
		rewardTabObj[verticalScrollIndex].GetComponent<Image>().sprite = resultSprite;
	}
	
	public void ShowTutorialPanel()
	{
		if (_tutorialPanel != null)
			StopCoroutine(_tutorialPanel);
		_tutorialPanel = StartCoroutine(CoShowTutorialPanel());
	}

	public void HideTutorialPanel()
	{
		if (_tutorialPanel != null)
			StopCoroutine(_tutorialPanel);
		_tutorialPanel = StartCoroutine(CoHideTutorialPanel());
	}
	
	private IEnumerator CoShowTutorialPanel()
	{
#if UNITY_IOS
		if (UnityEngine.iOS.Device.generation.ToString().Contains("iPhoneX") || screenHeight / Screen.height > 1.5f)
		{
			var offset = Mathf.Lerp(0, 200, (screenHeight - Screen.height) / 182f);
			tutorialPanel.UpperPanel.anchoredPosition = new Vector2(tutorialPanel.UpperPanel.anchoredPosition.x, -offset);
			tutorialPanel.LowerPanel.anchoredPosition = new Vector2(tutorialPanel.LowerPanel.anchoredPosition.x, offset);
		}
#endif

		tutorialBlockImage.raycastTarget = true;
		tutorialPanel.gameObject.SetActive(true);
		tutorialPanel.FadeIn();
		yield return StartCoroutine(tutorialPanel.CoPlay());
		tutorialBlockImage.raycastTarget = false;
	}
	
	private IEnumerator CoHideTutorialPanel()
	{
		tutorialBlockImage.raycastTarget = true;
		yield return StartCoroutine(tutorialPanel.CoCloseTutorial());
		
		tutorialPanel.gameObject.SetActive(false);
		tutorialBlockImage.raycastTarget = false;
		yield return null;
	}

	public void SetResourceGain(int value, Vector3 pos)
	{
		int startValue = int.Parse(UserInfoManager.instance.userIntelligence.text);

		var gain = resourceGains[resourceGainPoolIdx];
		gain.StartValue = startValue;
		gain.Gain = value;
		gain.StartPosition = pos;
		gain.gameObject.SetActive(true);
		resourceGainPoolIdx = (resourceGainPoolIdx + 1) % resourceGains.Length;
	}
	
	private void SetNormalDeepSea(bool deepSea)
	{
		if (_currentStageId != 0)
		{
			return;
		}

		TryChangeSea(deepSea);
	}
	
	private void TryChangeSea(bool deepSea)
	{
		// 도감에 물고기가 존재하면 클릭X
		foreach (var stage in _stageList.Where(x => x.Value.is_exploration == false))
		{
			var stageData = OceanManager.instance.UpdateStageData(stage.Value.id);
			if (stageData.collectiblefishList.Count > 0)
			{
				// 색적탐사 되지 않은 스테이지가 있으면 reject.
				SystemMessage.instance.Banner("newuistr_160");
				return;
			}
		}

		// The shown stage's other sea, when it has one.
		var seaStages = deepSea ? StageData.NormalSeaToDeepSeaDictionary : StageData.DeepSeaToNormalSeaDictionary;
		if (seaStages.TryGetValue(scrollSnap.spotCell.stageId, out int stageId) && _stageList.ContainsKey(stageId))
			Change_Sea(deepSea, stageId);
	}
	
	private void Change_Sea(bool deepSea, int stageId)
	{
		_inDeepSea = deepSea;
		var list = deepSea ? _deepSeaList : _normalSeaList;
		scrollSnap.SetList(list);
		cscs.SetStampData(list);
		_radarIslandImage.sprite = GetIslandSprite(_stageList[stageId]);
		SetScrollAndRadarToStage(stageId);
	}
	
	public void OnClick_Back()
	{
		HideMenu();
	}

	public void OnClick_Share()
	{
		var collectionInfo = GetCurrentStageIndexedFish(0);

		// 구한 어종이 없을때
		if (collectionInfo.level == StageLevel.NONE)
		{
			var message = _stageList.Values.First(x => x.group_id == _currentStageId).GetMeetSignName(StageIndex.ClearCountMax).Split('\t')[2];
			shareTalkbox.StartTying(message);
			return;
		}

		StartCoroutine(ScreenshotManager.instance.CaptureForCollection(collectionInfo.cullectionData, collectionInfo.level, false));
	}

	public void OnClick_StageButton(int stageID)
	{
		var stageData = OceanManager.instance.UpdateStageData(stageID);

		if (stageData.is_exploration)
		{
			Change_Sea(stageData.diving_depth >= 1500, stageID);
		}
		else
		{
			if (stageData.collectiblefishList.Count > 0)
				SystemMessage.instance.Banner("newuistr_164");
			else
				SystemMessage.instance.Banner("newuistr_163");
		}
	}
	
	public void GiveCompleteGift()
	{
		_completionGauge.GiveCompleteGift();
	}

	public void OnClickRadar()
	{
		SetNormalDeepSea(!_stageList[scrollSnap.spotCell.stageId].deepSea);
		if (_inDeepSea)
			scrollSnap.spotCell.Open();
	}

	[SerializeField]
	public Image backgroundImage;

	[SerializeField]
	public Image blackCover;

	private Coroutine _change_sea;

	public GameObject integrated;
	public CollectionStageListPanel cscs;
	public UIScrollSnap_Collection bottleScrollSnap;
	public Image blackCover_deepSea;
	public Image normalSeaImage;
	public TalkBox _talkbox;
	public int currentStageIdx;
	public List<CollectionStageSelectCellData> scrollList = new List<CollectionStageSelectCellData>();
	public CollectionCell[] fishes;
	public GameObject[] redDotTabObj;
	private Dictionary<int, StageData> _stageList => StageData.Dictionary;
	private List<CollectionStageSelectCellData> _normalSeaList, _deepSeaList;

	private void Awake()
	{
		_instance = this;
	}

	private void Start()
	{
		SetStageListPanel();
		// A page turned shows its stage.
		scrollSnap.refreshAction = idx => scrollSnap.spotCell.Init(((CollectionStageSelectCellData)scrollSnap.items[idx]).Data.id);
	}

	private void SetCheckAnimation(StageLevel level)
	{
		for (int i = 0; i < tabIconImages.Length; i++)
			tabIconImages[i].material = i == (int)level ? uiDefaultColorMaterial : uiGrayColorMaterial;
	}
}
