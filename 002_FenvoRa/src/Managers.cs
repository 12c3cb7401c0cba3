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
    }

    public static LocalData localData = new LocalData();
}
