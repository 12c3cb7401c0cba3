/// <summary>
/// Shop filter with value equality; a negative category matches any category index, and equal
/// filters always hash alike.
/// </summary>
public struct AquariumShopFilter
{
    public int category;
    public bool acquireOnly;

    /// <summary>
    /// Category -1 with acquireOnly false, so Contains is true for every index.
    /// </summary>
    public static readonly AquariumShopFilter NONE = new AquariumShopFilter { category = -1 };

    public bool Contains(int filterIndex) => category < 0 || category == filterIndex;

    public static bool operator ==(AquariumShopFilter a, AquariumShopFilter b) => a.category == b.category && a.acquireOnly == b.acquireOnly;

    public static bool operator !=(AquariumShopFilter a, AquariumShopFilter b) => !(a == b);

    public override bool Equals(object obj) => obj is AquariumShopFilter other && this == other;

    /// <summary>
    /// For example, category 3 with acquireOnly true hashes to 3 * 2 + 1 = 7.
    /// </summary>
    public override int GetHashCode() => category * 2 + (acquireOnly ? 1 : 0);
}
