/// <summary>
/// A reward entry: its type ("gold", "item", "camp_material") and amount.
/// </summary>
public class RewardInfo
{
    public string reward_type;
    public int reward_count;
}
