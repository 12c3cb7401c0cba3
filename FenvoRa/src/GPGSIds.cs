/// <summary>
/// Holds the string ids of the game's achievements and leaderboards as constants, so calling code
/// names them without literals. Names that start with achievement_ are achievements and those with
/// leaderboard_ are the three leaderboards. Because they are const, each value is copied into the
/// code that uses it at compile time, so a changed id needs that code rebuilt.
/// </summary>
public static class GPGSIds
{
    /// <summary>
    /// Achievement and leaderboard entries are interleaved, not grouped, so search by prefix when
    /// adding or removing one.
    /// </summary>
    public const string achievement_dont_worry_it_can = "<achievement_dont_worry_it_can_id>";
    public const string achievement_i_like_sick = "<achievement_i_like_sick_id>";
    public const string achievement_by_far_the_sea = "<achievement_by_far_the_sea_id>";
    public const string achievement_master_of_big_fish = "<achievement_master_of_big_fish_id>";
    public const string achievement_all_harpoon = "<achievement_all_harpoon_id>";
    public const string achievement_full_oxygen = "<achievement_full_oxygen_id>";
    public const string achievement_master_of_rock_area = "<achievement_master_of_rock_area_id>";
    public const string achievement_more_oxygen = "<achievement_more_oxygen_id>";
    public const string achievement_when_is_he_coming = "<achievement_when_is_he_coming_id>";
    public const string achievement_habitude = "<achievement_habitude_id>";
    public const string achievement_master_of_middle_fish = "<achievement_master_of_middle_fish_id>";
    public const string achievement_need_oxygen = "<achievement_need_oxygen_id>";
    public const string achievement_new_harpoon = "<achievement_new_harpoon_id>";
    public const string achievement_master_of_sea = "<achievement_master_of_sea_id>";
    public const string achievement_a_millionaire_cat = "<achievement_a_millionaire_cat_id>";
    public const string achievement_daily_quest = "<achievement_daily_quest_id>";
    public const string achievement_a_collector_of_big_one = "<achievement_a_collector_of_big_one_id>";
    public const string achievement_awsome = "<achievement_awsome_id>";
    public const string achievement_dont_stick = "<achievement_dont_stick_id>";
    public const string achievement_hunter_of_middle_fish = "<achievement_hunter_of_middle_fish_id>";
    public const string achievement_master_of_tiny_fish = "<achievement_master_of_tiny_fish_id>";
    public const string achievement_hunter_of_tiny_fish = "<achievement_hunter_of_tiny_fish_id>";
    public const string achievement_leviathan = "<achievement_leviathan_id>";
    public const string achievement_almighty_cat = "<achievement_almighty_cat_id>";
    /// <summary>
    /// A leaderboard id; its name matches RankType.HowManyFishDidYouCatch.
    /// </summary>
    public const string leaderboard_how_many_fish_did_you_catch = "<leaderboard_how_many_fish_did_you_catch_id>";
    public const string achievement_an_unexpected_guest = "<achievement_an_unexpected_guest_id>";
    public const string achievement_to_the_farther_sea = "<achievement_to_the_farther_sea_id>";
    public const string achievement_master_of_coral_area = "<achievement_master_of_coral_area_id>";
    public const string achievement_hunter_of_big_fish = "<achievement_hunter_of_big_fish_id>";
    /// <summary>
    /// A leaderboard id; its name matches RankType.HowBigAFishDidYouCatch.
    /// </summary>
    public const string leaderboard_how_big_a_fish_did_you_catch = "<leaderboard_how_big_a_fish_did_you_catch_id>";
    public const string achievement_master_of_waterplant_area = "<achievement_master_of_waterplant_area_id>";
    public const string achievement_favorite_harpoon = "<achievement_favorite_harpoon_id>";
    /// <summary>
    /// A leaderboard id; its name matches RankType.HowMuchMoneyDidYouMake.
    /// </summary>
    public const string leaderboard_how_much_money_did_you_make = "<leaderboard_how_much_money_did_you_make_id>";
}
