using UnityEngine;

/// <summary>
/// Container of the in-game item buttons.
/// </summary>
public class ItemType : MonoBehaviour
{
    private static ItemType _instance;
    public static ItemType instance
    {
        get
        {
            if (_instance == null)
            {
                // Looked up in the scene first, otherwise created once on a new object.
                _instance = FindObjectOfType<ItemType>();
                if (_instance == null)
                {
                    _instance = new GameObject(nameof(ItemType)).AddComponent<ItemType>();
                }
            }
            return _instance;
        }
    }
}
