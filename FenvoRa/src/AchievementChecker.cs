/*
 * Decides which platform achievements the player has earned and unlocks them.
 * CheckAchievementClear maps each achievement type to a test against saved progress: stage
 * records, owned resources and harpoons, or integer and bool values read from MisanexNetLite. When
 * the test passes it calls the Clear extension. Clear records the unlock in PlayerPrefs before
 * asking the GPGS SDK, so an achievement is unlocked at most once per device. CheckAllAchievements
 * reruns six of these tests in one pass.
 */
using System;
using UnityEngine;

public static class AchievementChecker
{
	public static void CheckAllAchievements()
	{
		// The stage, ad and new-harpoon types are not covered here and need their own
		// CheckAchievementClear call.
		CheckAchievementClear(AchieveType.AllFishInSea);
		CheckAchievementClear(AchieveType.LeviathanCaught);
		CheckAchievementClear(AchieveType.ShipLevel7);
		CheckAchievementClear(AchieveType.OxygenTankLevel7);
		CheckAchievementClear(AchieveType.FavoriteHarponMax);
		CheckAchievementClear(AchieveType.AllHarponCollection);
	}

	public static void CheckAchievementClear(AchieveType achievementType)
	{
		// A type with no case leaves the switch without doing anything.
		switch (achievementType)
		{
			case AchieveType.LeviathanCaught:
				if (CheckLeviathanCaught())
				{
					MyUtill.Log("리바이어던 사냥");
					achievementType.Clear();
				}
				break;
			case AchieveType.AllFishInSea:
				if (GetAllSeaCollection())
				{
					achievementType.Clear();
				}
				break;
			case AchieveType.NoneAdWhaleStage:
				// Both conditions must hold: the stage record exists and no RemoveAd consumable is
				// owned.
				if (CheckAreaCollect(100110) && UserConsumableDataManager.Instance.FindByKey(ConsumeKey.RemoveAd) == null)
				{
					achievementType.Clear();
				}
				break;
			case AchieveType.HunterStage2:
				if (CheckAreaCollect(100220))
				{
					achievementType.Clear();
				}
				break;
			case AchieveType.HunterStage3:
				if (CheckAreaCollect(100330))
				{
					achievementType.Clear();
				}
				break;
			case AchieveType.HunterStage4:
				if (CheckAreaCollect(100440))
				{
					achievementType.Clear();
				}
				break;
			case AchieveType.HunterStage5:
				if (CheckAreaCollect(100550))
				{
					achievementType.Clear();
				}
				break;
			case AchieveType.HunterStage6:
				if (CheckAreaCollect(100660))
				{
					achievementType.Clear();
				}
				break;
			case AchieveType.HunterStage7:
				if (CheckAreaCollect(100770))
				{
					achievementType.Clear();
				}
				break;
			case AchieveType.HunterStage8:
				if (CheckAreaCollect(100880))
				{
					achievementType.Clear();
				}
				break;
			case AchieveType.HunterStage9:
				if (CheckAreaCollect(100890))
				{
					achievementType.Clear();
				}
				break;
			case AchieveType.HunterStage10:
				if (CheckAreaCollect(1008100))
				{
					achievementType.Clear();
				}
				break;
			case AchieveType.HunterStage11:
				if (CheckAreaCollect(1008110))
				{
					achievementType.Clear();
				}
				break;
			case AchieveType.HunterAllStage:
			{
				// Returns on the first missing stage, so Clear runs only when every id is found.
				// Each id is 100000 + 100i + 10(i-1) + (i-1): i = 1 gives 100100 and i = 3 gives
				// 100322. At i = 10 the id 101099 is checked, and then 101199 as well.
				for (int i = 1; i <= 11; i++)
				{
					int stageId = 100000 + i * 100 + (i - 1) * 10 + (i - 1);
					if (!CheckAreaCollect(stageId))
					{
						return;
					}

					if (i == 10)
					{
						stageId += 100;
						if (!CheckAreaCollect(stageId))
						{
							return;
						}
					}
				}
				achievementType.Clear();
				return;
			}
			case AchieveType.ShipLevel7:
				if (CheckShipLevel(7))
				{
					achievementType.Clear();
				}
				break;
			case AchieveType.OxygenTankLevel7:
				if (CheckOxygenTankLevel(7))
				{
					achievementType.Clear();
				}
				break;
			case AchieveType.FavoriteHarpon7:
				if (CheckFavoriteHarpoon())
				{
					achievementType.Clear();
				}
				break;
			case AchieveType.FavoriteHarponMax:
				if (CheckFavoriteHarpoon())
				{
					achievementType.Clear();
				}
				break;
			case AchieveType.NewHarpoon1:
				if (CheckNewHarpoon())
				{
					achievementType.Clear();
				}
				break;
			case AchieveType.AllHarponCollection:
				if (CheckAllHarpoonArchievement())
				{
					achievementType.Clear();
				}
				break;
		}
	}

	private static bool CheckLeviathanCaught()
	{
		// Any positive saved count passes.
		return MisanexNetLite.Singleton.Get<int>("LeviathanCaught") > 0;
	}

	private static bool GetAllSeaCollection()
	{
		// Fish and Treasure rows together, and every one must have an owned resource row. An empty
		// master passes, because 0 equals 0.
		DataArrayByRawMaster<ResourceMaster> masterArray = Singleton<MasterManager>.Instance.CommonMaster.resourceMaster.GetMasterArray(ResourceMaster.ResourceGroup.Fish, ResourceMaster.ResourceGroup.Treasure);
		int ownedCount = 0;
		for (int i = 0; i < masterArray.GetDataSize(); i++)
		{
			ResourceMaster resourceMaster = masterArray.Get<ResourceMaster>(i);
			if (UserResourceDataManager.Instance.FindByKey(resourceMaster.resourceType, false) != null)
			{
				ownedCount++;
			}
		}
		return masterArray.GetDataSize() == ownedCount;
	}

	private static bool CheckAreaCollect(int stageId)
	{
		return UserStageDataManager.Instance.Contains(stageId);
	}

	private static bool CheckShipLevel(int level)
	{
		// The saved level is compared with >=, so any level above the threshold also passes.
		return MisanexNetLite.Singleton.Get<int>("CheckShipLevel") >= level;
	}

	private static bool CheckOxygenTankLevel(int level)
	{
		return MisanexNetLite.Singleton.Get<int>("CheckOxygenTankLevel") >= level;
	}

	private static bool CheckFavoriteHarpoon()
	{
		return MisanexNetLite.Singleton.Get<bool>("CheckFavoriteHarpoon");
	}

	private static bool CheckNewHarpoon()
	{
		return MisanexNetLite.Singleton.Get<bool>("CheckNewHarpoon");
	}

	private static bool CheckAllHarpoonArchievement()
	{
		// Uses the same all-owned count as GetAllSeaCollection, over the harpoon master list; one
		// unowned harpoon makes the counts differ.
		DataArrayByRawMaster<UserHarpoonMaster> userHarpoonMasters = Singleton<MasterManager>.Instance.UserMaster.userHarpoonMaster.GetUserHarpoonMaster(-1);
		int ownedCount = 0;
		for (int i = 0; i < userHarpoonMasters.GetDataSize(); i++)
		{
			UserHarpoonMaster userHarpoonMaster = userHarpoonMasters.Get<UserHarpoonMaster>(i);
			if (UserHarpoonDataManager.Instance.FindByKey(userHarpoonMaster.harpoonType) != null)
			{
				ownedCount++;
			}
		}
		return userHarpoonMasters.GetDataSize() == ownedCount;
	}

	/// <summary>
	/// Unlocks the achievement on the platform (once; the platform keeps it).
	/// </summary>
	public static void Clear(this AchieveType achievementType)
	{
		// The PlayerPrefs key uses the enum name, e.g. Achievement_ShipLevel7. Once it holds 1,
		// the method returns before logging or calling the SDK.
		if (PlayerPrefs.GetInt("Achievement_" + achievementType, 0) == 1)
			return;
		// The flag is set before the SDK call, so the platform unlock is requested at most once
		// per device even if that request fails.
		PlayerPrefs.SetInt("Achievement_" + achievementType, 1);
		MyUtill.Log("achievement cleared " + achievementType);
		FenvoRa.SDK.GPGS.Instance.AchievementUnlock(achievementType.ToString());
	}

	/// <summary>
	/// The row at this index of a master list.
	/// </summary>
	public static U Get<U>(this DataArrayByRawMaster<U> masterArray, int index)
	{
		return masterArray.list[index];
	}
}
