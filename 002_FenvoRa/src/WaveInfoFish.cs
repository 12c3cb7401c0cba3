using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WaveInfoFish : MonoBehaviour
{
    private const float MAX_HEIGHT = 80.0f;
    [SerializeField] private Image _image = null;
    private GameObject _missionMarkerObject = null;

    /// <summary>
    /// Static field, so one prefab reference is shared by all WaveInfoFish instances.
    /// </summary>
    public static GameObject _missionMarkerPrefab = null;

    public void Show(WaveInfoFishData fishData, Color notActivatedColor)
    {

    }

    public void AddMissionMarker()
    {
        // A marker that already exists is never created a second time.
        if (_missionMarkerObject != null)
        {
            return;
        }
    }
}
