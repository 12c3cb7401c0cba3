/// <summary>
/// The shop's scroll list of tank backgrounds.
/// </summary>
public class AquariumShopBgScroll : UnityEngine.MonoBehaviour
{
}
