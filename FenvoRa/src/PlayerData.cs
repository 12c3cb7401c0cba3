using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's state: consumable items in the inventory, the items picked for the dive and the
/// tutorials finished.
/// </summary>
public class PlayerData
{
    public class Inventory
    {
        public int GetConsumableItemCount(E.ConsumableItem type)
        {
            return UserConsumableItem.GetItemCount(type);
        }

        public void UseConsumableItem(E.ConsumableItem type)
        {
            if (GetConsumableItemCount(type) > 0)
                UserConsumableItem.AddItemCount(type, -1);
        }
    }

    public class SelectedItems
    {
        private readonly List<E.ConsumableItem> _items = new List<E.ConsumableItem>();

        public void Add(E.ConsumableItem type)
        {
            _items.Add(type);
        }

        public bool Exist(E.ConsumableItem type)
        {
            return _items.Contains(type);
        }
    }

    /// <summary>
    /// Finished tutorials, kept in PlayerPrefs as "True" or "False".
    /// </summary>
    public class TutorialStatus
    {
        private const string KEY = "TutorialCompleteStatus_";

        public string Get(E.TutorialStatus status)
        {
            return PlayerPrefs.GetString(KEY + status, bool.FalseString);
        }
    }

    public static Inventory Inven { get; } = new Inventory();

    public static SelectedItems selectedConsumableItem { get; } = new SelectedItems();

    public static TutorialStatus TutorialCompleteStatus { get; } = new TutorialStatus();

    /// <summary>
    /// Whether the signed-in account is dormant (left idle so long its offline balance was cleared).
    /// </summary>
    public bool DormantUser;

    /// <summary>
    /// The level of the fishing the catch was made at.
    /// </summary>
    public int FishingLevel;

    /// <summary>
    /// Records a catch at this fishing level: the fish counts as collected in the angler's save.
    /// </summary>
    public void CatchFish(LCFish fish, int fishingLevel, PlayerData data, bool save)
    {
        data.FishingLevel = fishingLevel;
        var saved = MyUtill.SaveObject.fish;
        int index = saved.Fish_ID.IndexOf(fish.id);
        if (index >= 0)
            saved.Fish_Collection[index] = true;
        if (save)
            MyUtill.SaveObject.FishSave();
    }

    public enum Flag
    {
        PaymentRemovAd25cm,
        PaymentRemovAd25cm1,
    }

    public bool GetFlag(Flag flag)
    {
        return PlayerPrefs.GetInt("PlayerFlag_" + flag, 0) == 1;
    }

    public void SetFlag(Flag flag, bool value)
    {
        PlayerPrefs.SetInt("PlayerFlag_" + flag, value ? 1 : 0);
    }

    /// <summary>
    /// The chosen language, kept one higher than its E.Language value; Korean until one is chosen.
    /// </summary>
    public int curLanguage
    {
        get { return PlayerPrefs.GetInt("curLanguage", (int)E.Language.Korean + 1); }
        set { PlayerPrefs.SetInt("curLanguage", value); }
    }

    /// <summary>
    /// Whether a platform account is linked with this one.
    /// </summary>
    public bool isLinkedMyAccount
    {
        get
        {
            foreach (LoginPlatform platform in new[] { LoginPlatform.GooglePlay, LoginPlatform.GameCenter, LoginPlatform.Facebook })
            {
                if (APIConnecter.Instance.LoginPlatformState(platform) == LoginPlatformState.Connect)
                    return true;
            }
            return false;
        }
    }

    public void Save()
    {
        PlayerPrefs.Save();
    }

    // Why the player came back this session: restored purchases, used reminders.
    public class PlayReason
    {
        public bool isRestorePurchase;
        public bool is출석체크_2_USED;
        public bool is챕터_2_USED;
    }

    public PlayReason playReson = new PlayReason();

    public int playerLightEffectsOption;

    public void AddRewardGem(int count)
    {
        Global.gear += count;
        Global.gearChange?.Invoke();
        Global.SaveServerData(E.SaveType.User);
    }

    /// <summary>
    /// Keeps the number of days play stops (the attendance reminder's pause).
    /// </summary>
    public void StopPlayDay(int days)
    {
        PlayerPrefs.SetInt("StopPlayDay", days);
    }

    public E.CostumeType GetSkin()
    {
        return Global.currentCostumeType;
    }
}
