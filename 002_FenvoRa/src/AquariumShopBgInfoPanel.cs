/// <summary>
/// The shop's info panel for tank backgrounds.
/// </summary>
public class AquariumShopBgInfoPanel : UnityEngine.MonoBehaviour
{
}
