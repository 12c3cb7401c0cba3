/// <summary>
/// One reward of a stage win, by the id of its reward entry.
/// </summary>
[System.Serializable]
public class Stage_Reward
{
    public int reward_id;
}
