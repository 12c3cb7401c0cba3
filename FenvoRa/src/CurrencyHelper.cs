using UnityEngine;

/// <summary>
/// The icon of a currency, as the resource gains show it.
/// </summary>
public static class CurrencyHelper
{
    public static Sprite GetIconWithCurrencyType(E.ResourceType type)
    {
        return Resources.Load<Sprite>("UI/icon_" + type);
    }
}
