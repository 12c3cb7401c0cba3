using UnityEngine;

/// <summary>
/// Holds the in-game canvas layers (result, continue...) and the indices of the in-game music in
/// SoundManager's bgm list.
/// </summary>
public class LayerManager : MonoBehaviour
{
    // Indices into SoundManager.instance.bgm.
    public const int OutGameMusicNomal = 0;
    public const int Start = 1;
    public const int Tutorial = 2;

    private static LayerManager _instance;
    public static LayerManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<LayerManager>();
                if (_instance == null)
                {
                    _instance = new GameObject(nameof(LayerManager)).AddComponent<LayerManager>();
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Returns the scene's canvas layer of type T; one is made under this object if the scene has
    /// none.
    /// </summary>
    public T GetCanvasLayer<T>() where T : Component
    {
        T layer = FindObjectOfType<T>();
        if (layer == null)
        {
            GameObject go = new GameObject(typeof(T).Name);
            go.transform.SetParent(transform);
            go.SetActive(false);
            layer = go.AddComponent<T>();
        }
        return layer;
    }
}
