/// <summary>
/// PlayerPrefs key names.
/// </summary>
public static class PrefKey
{
    public const string IdleFishing_attend_time = "IdleFishing_attend_time";
    public const string IdleFishing_timer = "IdleFishing_timer";

    // Left by the boss fight for the next title start: whether the player got in, and what the kill gave.
    public const string AFTER_KILL_BOSS_MONSTER_SUCCEED_TO_ENTER = "AFTER_KILL_BOSS_MONSTER_SUCCEED_TO_ENTER";
    public const string AFTER_KILL_BOSS_MONSTER_KILL_CHARACTER_EXPERIENCE = "AFTER_KILL_BOSS_MONSTER_KILL_CHARACTER_EXPERIENCE";
    public const string AFTER_KILL_BOSS_MONSTER_KILL_CHARACTER_GOLD = "AFTER_KILL_BOSS_MONSTER_KILL_CHARACTER_GOLD";
    public const string AFTER_KILL_BOSS_MONSTER_WIN_REWARD = "AFTER_KILL_BOSS_MONSTER_WIN_REWARD";
}
