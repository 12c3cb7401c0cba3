using System.Collections.Generic;

/// <summary>
/// Entry to the game's shared data; localData reads the text table that DataManager holds.
/// </summary>
public static class Managers
{
    public class LocalData
    {
        /// <summary>
        /// The text row with this id, in the language the text table was loaded in.
        /// </summary>
        public GameData_TextRow GetTextRow(int id)
        {
            GameData_TextRow row = new GameData_TextRow();
            row.id = id;
            DataManager data = DataManager.instance;
            IEnumerable<DataManager.Text.Info>[] tables =
            {
                data.mailTextData, data.titleTextData, data.titleHomeTextData, data.titleShopTextData,
                data.titleErrorTextData, data.tutorialTextData, data.stageTextData, data.fishTextData,
                data.harpoonTextData, data.questTextData, data.subTitleTextData, data.attendanceTextData,
                data.achievementTextData, data.achievementMainTextData, data.costumeTextData,
                data.boostTextData, data.gradeTextData, data.speciesTextData
            };
            foreach (IEnumerable<DataManager.Text.Info> table in tables)
            {
                if (table == null)
                {
                    continue;
                }
                foreach (DataManager.Text.Info info in table)
                {
                    if (info.id == id)
                    {
                        row.texts[Global.language] = info.text;
                        return row;
                    }
                }
            }
            return row;
        }

        /// <summary>
        /// The text of this id in the current language (Global's text table).
        /// </summary>
        public string GetText(int id)
        {
            return Global.GetText(id);
        }
    }

    public static LocalData localData = new LocalData();

    public static DataManager data
    {
        get { return DataManager.instance; }
    }

    /// <summary>
    /// The billing SDK, made and set up (user, products, callbacks) on first use.
    /// </summary>
    public static FenvoRa.SDK.IAP iap
    {
        get
        {
            if (FenvoRa.SDK.IAP.Instance == null)
                new UnityEngine.GameObject("IAP").AddComponent<FenvoRa.SDK.IAP>().Setup();
            return FenvoRa.SDK.IAP.Instance;
        }
    }

    public class Ingame
    {
        /// <summary>
        /// Opens the ranking panel of the scene.
        /// </summary>
        public void EnterRankingScene()
        {
            RankPanel panel = PopupManager.GetIngamePanel<RankPanel>();
            if (panel != null)
                panel.gameObject.SetActive(true);
        }
    }

    public static Ingame ingame = new Ingame();

    /// <summary>
    /// Runs the action on the next frame; the key names it in the log.
    /// </summary>
    public static void ExecuteAfter1Frame(string key, System.Action action)
    {
        SceneChanger.instance.StartCoroutine(CoAfter1Frame(key, action));
    }

    static System.Collections.IEnumerator CoAfter1Frame(string key, System.Action action)
    {
        yield return null;
        MyUtill.Log("ExecuteAfter1Frame " + key);
        action?.Invoke();
    }
}
