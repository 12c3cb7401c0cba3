/// <summary>
/// Members have no explicit values, so the order sets their ints: NewHarpoon is 0 and AlmightyCat
/// is 29. Reordering or inserting changes any stored value.
/// </summary>
public enum AchieveType {
    NewHarpoon,
    FavoriteHarpoon,
    AllHarpoon,
    NeedOxygen,
    MoreOxygen,
    FullOxygen,
    DailyQuest,
    Habitude,
    AnUnexpectedGuest,
    WhenIsHeComing,
    ToTheFartherSea,
    ByFarTheSea,
    HunterOfTinyFish,
    HunterOfMiddleFish,
    HunterOfBigFish,
    MasterOfTinyFish,
    MasterOfMiddleFish,
    MasterOfBigFish,
    MasterOfCoralArea,
    MasterOfRockArea,
    MasterOfWaterplantArea,
    MasterOfSea,
    ACollectorOfBigOne,
    Awsome,
    ILikeSick,
    DontStick,
    Leviathan,
    DontWorryItCan,
    AMillionaireCat,
    AlmightyCat
}
