using System.Collections.Generic;
using System.Linq;
using JalvoNor.SQLite;

/// <summary>
/// The player's wardrobe as kept in the costume table (CostumeTable): which costumes are owned and
/// which one is worn, per kind (the general costume, the rubber and the sweat suits).
/// </summary>
public class MoneyManager
{
    private static MoneyManager _instance;
    public static MoneyManager getInstance
    {
        get
        {
            if (_instance == null)
                _instance = new MoneyManager();
            return _instance;
        }
    }

    public class CustomData
    {
        public int costume;
        public int rubberCostume;
        public int sweatCostume;
    }

    public class SaveData
    {
        public CustomData customData = new CustomData();
        public System.DateTime lastPremium;
}

    public SaveData saveData
    {
        get
        {
            SaveData data = new SaveData();
            foreach (UserCostumeData row in Rows().Where(x => x.is_equipped == 1))
            {
                if (row.costumeType == (int)E.CostumeType.RUBBER)
                    data.customData.rubberCostume = row.dataKey;
                else if (row.costumeType == (int)E.CostumeType.SWEAT)
                    data.customData.sweatCostume = row.dataKey;
                else
                    data.customData.costume = row.dataKey;
            }
            return data;
        }
    }

    public bool HasCostume(E.CostumeType type, int index)
    {
        return Rows().Any(x => x.costumeType == (int)type && x.dataKey == index && x.is_acquired == 1);
    }

    /// <summary>
    /// Marks the costume owned (buy) and, when worn, the only one worn of its kind.
    /// </summary>
    public void SetCostume(E.CostumeType type, int index, bool wear)
    {
        List<UserCostumeData> rows = Rows();
        UserCostumeData row = rows.FirstOrDefault(x => x.costumeType == (int)type && x.dataKey == index);
        if (row == null)
        {
            row = new UserCostumeData { costumeType = (int)type, dataKey = index, enabled = 1 };
            rows.Add(row);
        }
        row.is_acquired = 1;
        if (wear)
        {
            foreach (UserCostumeData other in rows.Where(x => Kind(x.costumeType) == Kind((int)type)))
                other.is_equipped = 0;
            row.is_equipped = 1;
        }
        using (Client db = new Client())
        {
            db.ExecuteBegin();
            db.Table<UserCostumeData>().Clear();
            foreach (UserCostumeData each in rows)
                db.Insert(each);
            db.ExecuteCommit();
        }
    }

    // The general costumes are one kind; the parts (cap, suit, fin, glove) and the rubber and
    // sweat suits are each worn besides it.
    private static int Kind(int costumeType)
    {
        return costumeType < (int)E.CostumeType.CAP ? -1 : costumeType;
    }

    private static List<UserCostumeData> Rows()
    {
        using (Client db = new Client())
        {
            return db.Table<UserCostumeData>().ToList();
        }
    }

    /// <summary>
    /// Sales are paid in coins.
    /// </summary>
    public E.ResourceType getBaseCurrencyType()
    {
        return E.ResourceType.Coin;
    }
}
