using UnityEngine;

/// <summary>
/// Placement record for one decoration; id, capacity and category are readonly, while position,
/// scale, layering and visuals stay mutable.
/// </summary>
public class AquariumDecoData
{
    /// <summary>
    /// 배치된 장식물
    /// </summary>
    public readonly int decoId;

    /// <summary>
    /// aqua_decoation__decoation_id_table_Sid
    /// </summary>
    public readonly System.Guid id;

    /// <summary>
    /// aqua_decoation__decoation_capacity
    /// </summary>
    public readonly int fishCapacity;

    /// <summary>
    /// aqua_decoation__category
    /// </summary>
    public readonly int category;

    public Vector3 position;

    public Vector3 scale;

    public bool onForward;

    public GameObject prefab;

    public Sprite mainSprite;

    public string touchSound;

    public int tankID;

    public int useCount;

    public Config DecoConfig;

    public string uuid => id.ToString();

    public AquariumDecoData(System.Guid id, int decoId, int fishCapacity, int category)
    {
        this.id = id;
        this.decoId = decoId;
        this.fishCapacity = fishCapacity;
        this.category = category;
    }

    /// <summary>
    /// A decoration's look: the colour its sprites are tinted toward.
    /// </summary>
    public class Config
    {
        public LerpColor _lerpColor;

        public struct LerpColor
        {
            public Color _color;
        }
    }
}
