
/// <summary>
/// Price, capacity and hourly EXP are stored per fish entry alongside the Fish.Info they belong to.
/// </summary>
public class AquariumFishRawData
{
    /// <summary>
    /// 가격
    /// </summary>
    public int aqua_price;

    /// <summary>
    /// 수용량 (꾸미기) // 물고기의 크기
    /// </summary>
    public int aqua_capacity;

    /// <summary>
    /// 시간당 EXP 획득량 // 개체당 물 정화의 정도
    /// </summary>
    public int aqua_exp_per_hour;

    /// <summary>
    /// fish_table_Sid
    /// </summary>
    public Fish.Info fishInfo;

    public int id;

    public string assetName;

    /// <summary>
    /// E.FishType value.
    /// </summary>
    public int fishType;

    /// <summary>
    /// Fish.HabitType value.
    /// </summary>
    public int habit;

    public float minDist;

    public float maxDist;

    public int growthTerm;

    public float saleCost;

    public int value;

    public float orbit;

    public float offsetY;
}
