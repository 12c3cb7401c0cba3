using UnityEngine;

// Minimal forms of the home menus whose own files (OptionPanel.cs, IAPPanel.cs, PromotionPopup.cs,
// UIItem_Costume.cs) are still kept out of the build: only what the home screen reads. When a
// file is brought in, its class here is removed.

public class OptionPanel : MonoBehaviour
{
    public bool isShowing;
}

public class PromotionPopup : MonoBehaviour
{
}

public class IAPPanel : MonoBehaviour
{
}

public class UIItem_Costume : MonoBehaviour
{
}
