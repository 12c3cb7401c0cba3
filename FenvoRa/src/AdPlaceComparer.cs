/*
 * Decides whether two ad places are equal by comparing both their id and name.
 */
using System.Collections.Generic;
using static E;

public class AdPlaceComparer : IEqualityComparer<AdPlace>
{
	bool IEqualityComparer<AdPlace>.Equals(AdPlace x, AdPlace y) => x.id == y.id && x.name == y.name;
	int IEqualityComparer<AdPlace>.GetHashCode(AdPlace obj) => obj.GetHashCode();
}
