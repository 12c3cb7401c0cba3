using UnityEngine;

/// <summary>
/// The player's character outside the dive; ShowDialogue shows its line (null hides it).
/// </summary>
public class PlayerController
{
    static PlayerController _instance;
    public static PlayerController instance { get { return _instance ?? (_instance = new PlayerController()); } }

    public string dialogue;

    public void ShowDialogue(string text)
    {
        dialogue = text;
    }

    /// <summary>
    /// A harpoon gun of this type for the zone, on a new object.
    /// </summary>
    public static HarpoonGun Create(E.ZoneType zone, E.HarpoonType type)
    {
        GameObject go = new GameObject("HarpoonGun_" + type);
        HarpoonGun gun = type == E.HarpoonType.Gatling ? (HarpoonGun)go.AddComponent<GatlingHarpoonGun>() : go.AddComponent<DefaultHarpoonGun>();
        gun.info.type = type;
        return gun;
    }

    /// <summary>
    /// A goal's progress, kept as the highest value reported.
    /// </summary>
    public void Goal(E.GoalEvent goal, long value)
    {
        string key = "Goal_" + goal;
        if (value > long.Parse(PlayerPrefs.GetString(key, "0")))
            PlayerPrefs.SetString(key, value.ToString());
    }

    public void useGoal(E.GoalEvent goal)
    {
        Goal(goal, long.Parse(PlayerPrefs.GetString("Goal_" + goal, "0")) + 1);
    }
}
