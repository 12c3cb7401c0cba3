using System;
using System.Linq;

/// <summary>
/// The store's product ids, indexed by E.IAPItem.
/// </summary>
public static class IAPProductInfo
{
    public static readonly string[] IAPProductIDs = Enum.GetNames(typeof(E.IAPItem))
        .Where(name => name != E.IAPItem.MAX.ToString())
        .Select(name => "com.fenvora.game." + name.ToLowerInvariant())
        .ToArray();
}
