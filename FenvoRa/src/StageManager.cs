/*
 * Holds the current stage's data and derives per-stage values from it and from the user's saved
 * progress, through one shared component. Init must run first: it loads the stage data, raises the
 * saved completion for the stage's background, picks the background from that saved data and loads
 * its prefab asynchronously. ConsumeAir and HardnessWeight add gear-table adjustments for the air
 * tank level to the stage's base values, and EndStage clears that data again. Static helpers map
 * stage ids to deep-sea ids, stage data and background music, and MinMaxBoarderX gives the
 * camera's horizontal edges.
 */
using System.Collections.Generic;
using UnityEngine;

public class StageManager : MonoBehaviour
{
	private static StageManager _instance;
	/// <summary>
	/// Created on first use: a new object holding this component, placed under GameManager's object
	/// when one exists.
	/// </summary>
	public static StageManager instance
	{
		get
		{
            if (_instance == null)
            {
                var gameManager = GameManager.instance;

                var go = new GameObject(nameof(StageManager));
                if (gameManager != null) go.transform.SetParent(gameManager.transform);
                _instance = go.AddComponent<StageManager>();
            }
			return _instance;
		}
	}


	[SerializeField] bool _testMode = false;
	[SerializeField] int _testID = 1;
	public int StageId
	{
		// In test mode the serialized _testID replaces the saved stage, so the stage checks based
		// on StageId can differ from SetPrevCompletion, which reads userData.stage.
		get => _testMode ? _testID : DataManager.instance.userData.stage;
	}

	public float ConsumeAir
	{
		get
		{
			// The stage's base value plus the gear row's AirConsumptionDown for the air tank
			// level, so a negative entry lowers it: base 2 and -0.5 give 1.5. This needs Init to
			// have run, and the level must be a key in gear_data.dic.
			var baseConsumeAir = GetConsumeAir();
			var gearLevel = Global.airTankLevel;
			var downAmount = DataManager.instance.gear_data.dic[gearLevel].AirConsumptionDown;
			return baseConsumeAir + downAmount;
		}
	}

	public float HardnessWeight
	{
		get
		{
			// Built the same way as ConsumeAir, using the stage's hardnessWeight plus
			// HardnessWeightDown for the air tank level.
			var baseConsumeAir = GetHardnessWeight();
			var gearLevel = Global.airTankLevel;
			var downWeight = DataManager.instance.gear_data.dic[gearLevel].HardnessWeightDown;
			return baseConsumeAir + downWeight;
		}
	}

	public Dictionary<int, List<float>> Wave
	{
		get
		{
			return DataManager.GetWave();
		}
	}
	

	public float collectionCompletion; //Set To 컬렉션 도감

    public Transform backgroundContainer;
    public StageBackgroundSetter backgroundSetter;
    public bool isBrokenShip;

    public bool IsDeepSea
    {
        get
        {
            // This is true only for stage 13, and only once the user's deepSea13 flag is set.
            return StageManager.ExistsDeepSea(StageId);
        }
    }

    public const int DREAM_ID = 9;
    public const int NYANTLANTIS_ID = 10;
    public const int NYANTOPIA_ID = 4;

    public bool BossFightNow                               { get; set; }
    public GameObject deepSeaLightObj;
    public Material lightMaskMaterial;

    private StageData _currentStageData;

    void Awake()
	{
        // The first instance to wake stays; any later one destroys its whole GameObject.
        if (_instance == null)
        {
			_instance = this;
        }
        else
        {
			Destroy(this.gameObject);
			return;
        }
	}

	public void Init(int stageId)
	{
		backgroundContainer = new GameObject("backgroundContainer").transform;
		_currentStageData = DataManager.instance.GetStageData(stageId);
		// This runs before the background is chosen, so the non-Nyantopia index bg_shipsow_clear
		// already includes this visit's completion.
		SetPrevCompletion();
		

		for (var i = 0; i < backgroundContainer.childCount; i++)
		{
			Destroy(backgroundContainer.transform.GetChild(i).gameObject);
		}

        StageData.BgInfo bgInfo = null;
        // Nyantopia and Nyantlantis stages pick their background by nyantopia_bg_index. Every
        // other stage uses the saved bg_shipsow_clear value as the index.
        bgInfo = CurrentStageNyantopia() || CurrentStageNyantlantis() ? _currentStageData.GetBgInfo(DataManager.instance.userData.nyantopia_bg_index) : _currentStageData.GetBgInfo(DataManager.instance.user_extra_data.bg_shipsow_clear);

        backgroundSetter.ApplyBg(bgInfo);

		// The load is asynchronous: the prefab instance is parented to backgroundContainer in the
		// callback, after Init has returned.
		ResourceManager.LoadAssetAsync<GameObject>(bgInfo.backgroundObject, (v) =>
        {
            v.Instantiate(_result =>
            {
				_result.transform.SetParent(backgroundContainer);
			});
        });
	}

	float GetConsumeAir()
	{
		return _currentStageData.ConsumeAir;
	}

	float GetHardnessWeight()
	{
		var baseVal = _currentStageData.hardnessWeight;
		return baseVal;
	}

	void SetPrevCompletion()
	{
		var userData = DataManager.instance.userData;
		var userExtraData = DataManager.instance.user_extra_data;
		var collectionCompletionVal = GetCollectionCompletion();

		// Ordinary stages above 13 that are not multiples of 5 store the completion on a seasonal
		// background picked by stage % 5. Stage 17 gives 2, which is October. Stages 1 to 12 that
		// are not multiples of 5 store nothing. Every update only raises a value. A background key
		// missing from bg_events throws.
		if (userData.stage != 13 && userData.stage % 5 != 0)
		{
			if (userData.stage > 13)
			{
				int remainder = userData.stage % 5; //1: bg_June 2: bg_October 3: bg_November 4: bg_December
				switch (remainder)
				{
					case 1:
						// June counts only when the quest table holds the EVENT22 entry. Stage 21
						// gives remainder 1 and is skipped without it.
						if (DataManager.instance.quest_Data.dic.ContainsKey("EVENT22"))
						{
							if (userExtraData.bg_events["bg_June"].currentCompletion < collectionCompletionVal)
								userExtraData.bg_events["bg_June"].currentCompletion = collectionCompletionVal;
						}
						break;
					case 2:
						if (userExtraData.bg_events["bg_October"].currentCompletion < collectionCompletionVal)
							userExtraData.bg_events["bg_October"].currentCompletion = collectionCompletionVal;
						break;
					case 3:
						if (userExtraData.bg_events["bg_November"].currentCompletion < collectionCompletionVal)
							userExtraData.bg_events["bg_November"].currentCompletion = collectionCompletionVal;
						break;
					case 4:
						if (userExtraData.bg_events["bg_December"].currentCompletion < collectionCompletionVal)
							userExtraData.bg_events["bg_December"].currentCompletion = collectionCompletionVal;
						break;
				}
			}
		}
		else
		{


            if (CurrentStageNyantopia())
            {
                // Nyantopia tiers by background index: 12 and up is C, 8 to 11 is B, 4 to 7 is A,
                // and below 4 nothing is stored.
                if (DataManager.instance.userData.nyantopia_bg_index >= 12)
                {
                    if (collectionCompletionVal > userExtraData.bg_nyantopia_9_bg_C.currentCompletion)
                    {
                        userExtraData.bg_nyantopia_9_bg_C.currentCompletion = collectionCompletionVal;
                    }
                }
                else if (DataManager.instance.userData.nyantopia_bg_index >= 8)
                {
                    if (collectionCompletionVal > userExtraData.bg_nyantopia_9_bg_B.currentCompletion)
                    {
                        userExtraData.bg_nyantopia_9_bg_B.currentCompletion = collectionCompletionVal;
                    }
                }
                else if (DataManager.instance.userData.nyantopia_bg_index >= 4)
                {
                    if (collectionCompletionVal > userExtraData.bg_nyantopia_9_bg_A.currentCompletion)
                    {
                        userExtraData.bg_nyantopia_9_bg_A.currentCompletion = collectionCompletionVal;
                    }
                }
            }
            else
            {
                if (collectionCompletionVal > userExtraData.bg_shipsow_clear)
                {
                    // The cast truncates: 99.99 is stored as 99, and the float comparison keeps
                    // this branch writing while the completion sits between two integers.
                    userExtraData.bg_shipsow_clear = (int)collectionCompletionVal;
                }
            }
        }
	}

	internal bool CurrentStageDream()
	{
		// True for multiples of 5 above 13, such as 15 and 20.
		return StageId % 5 == 0 && 13 < StageId;
	}

	internal bool CurrentStageNyantlantis()
	{
		int remainder = StageId % 7;
		// True above 13 when StageId % 7 is 0 or 1. For example, 14, 15, 21 and 22 qualify.
		return (remainder == 0 || remainder == 1) && 13 < StageId;
	}

	internal bool CurrentStageNyantopia()
	{
		return DataManager.instance.userData.nyantopia_bg_class != -1;
	}
	

	/// <summary>
	/// Completion is the collected share of all seeds and fishes times 200, capped at 100. With 30
	/// of 100 collected, it is 60. Stages 6 to 10 scale it by 0.5 + 0.05 × (stage − 6), and stages
	/// 11 to 13 by 1.0 + 0.1 × (stage − 11). Stage 8 gives 60 × 0.6 = 36, and stage 12 gives 60 ×
	/// 1.1 = 66.
	/// </summary>
	float GetCollectionCompletion()
	{
		var userdata = DataManager.instance.userData;
		var numberOfCollectedSeeds = DBManager.GetNumberOfCollectedSeeds();
		var numberOfCollectedFishes = DBManager.GetNumberOfCollectedFishes();
		var numberOfCollections = numberOfCollectedSeeds + numberOfCollectedFishes;
		var numberOfTotalExistingSeeds = StageInfoBtnView.NumberOfTotalExistingSeeds;
		var numberOfTotalExistingFishes = StageInfoBtnView.NumberOfTotalExistingFishes;
		var numberOfTotalExistingSeedsAndFishes = numberOfTotalExistingSeeds + numberOfTotalExistingFishes;
		var completion = numberOfCollections / (float)numberOfTotalExistingSeedsAndFishes;

		if (userdata.stage <= 13)
		{
			completion *= 200;
			if (userdata.stage > 5)
			{
				var processValue = (userdata.stage >= 6 && userdata.stage <= 10) ? 0.5f + (userdata.stage - 6) * 0.05f : 1.0f + (userdata.stage - 11) * 0.1f;
				completion *= processValue;
			}
		}
		else
		{
			 completion *= 200;
		}

        completion = Mathf.Min(100, completion);

        // A full 100 is held just below full: at 99 on Nyantopia background index 3 until its B
        // background is unlocked, and at 99.99 on stages 998–1000, 1998–2000, 2998–3000 and
        // 3998–4000 until stage_end_b is set. A Nyantopia stage never reaches the stage-range
        // checks.
        if (completion >= 100)
        {
            if (StageManager.instance.CurrentStageNyantopia())
            {
                if (DataManager.instance.userData.nyantopia_bg_index==3 && !DataManager.instance.userData.nyantopia_b_bg_unlock)
                {
                    completion = 99f;
                }
            }
            else if ( completion >= 100 && userdata.stage >= 998 && userdata.stage <= 1000 && !userdata.stage_end_b)
            {
                completion = 99.99f;
            }
            else if (completion >= 100 && userdata.stage >= 1998 && userdata.stage <= 2000 && !userdata.stage_end_b)
            {
                completion = 99.99f;
            }
            else if (completion >= 100 && userdata.stage >= 2998 && userdata.stage <= 3000 && !userdata.stage_end_b)
            {
                completion = 99.99f;
            }
            else if (completion >= 100 && userdata.stage >= 3998 && userdata.stage <= 4000 && !userdata.stage_end_b)
            {
                completion = 99.99f;
            }
        }

        return completion;
	}

	public static GameObject GetBackgroundGroundPrefab(int id)
	{
        var stageData = DataManager.instance.GetStageData(id);
         return stageData.background;
    }

	public static int GetDeepSeaId(int id)
	{
		// Deep-sea ids are the normal id plus 10000: 13 becomes 10013, and
		// GetNormalIdFromDeepSeaId subtracts it back.
		return id + 10000;
	}

	public static int GetNormalIdFromDeepSeaId(int id)
	{
		return id - 10000;
	}

	/// <summary>
	/// Check if "Nyan Ocean" mode is available
	/// </summary>
	internal static bool ExistsDeepSea(int stageId)
	{
		if (stageId == 13 && DataManager.instance.userData.deepSea13)
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Return the stage's bgm path and name
	/// </summary>
	public static string GetCurrentStageBgm()
	{
		// This uses GameManager's stageId rather than StageId, and reads the music from the
		// background that the stage's trueBackgroundID points to.
		int currentStageId = GameManager.instance.stageId;
		var stageData = DataManager.instance.GetStageData(currentStageId);
		var trueback = stageData.trueBackgroundID;
		var backgrounds = DataManager.instance.backgrounds;
		var currentBackground = backgrounds[trueback];
		return currentBackground.bgm;
	}

	// The in-game day the stage is played on.
	public int day
	{
		get { return Global.day; }
	}

	public static StageData GetStageData(int id)
	{
		return DataManager.instance.GetStageData(id);
	}

	/// <summary>
	/// The stage is left: its data is let go until the next Init.
	/// </summary>
	public void EndStage()
	{
		// Until the next Init, ConsumeAir and HardnessWeight have no stage data to read.
		_currentStageData = null;
	}

	/// <summary>
	/// The stage's left and right borders in world x: the edges of the main camera's view.
	/// </summary>
	public Vector2 MinMaxBoarderX
	{
		get
		{
			Camera camera = Camera.main;
			// Half the visible width of an orthographic camera is orthographicSize × aspect. Size
			// 5 at 16:9 gives about 8.89, so a camera at x = 2 spans about −6.89 to 10.89.
			float half = camera.orthographicSize * camera.aspect;
			return new Vector2(camera.transform.position.x - half, camera.transform.position.x + half);
		}
	}
}
