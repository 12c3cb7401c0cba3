/*
 * Shows one fish in a wave info list: its sprite is looked up by id in the first fish-data
 * dictionary, its colour shows whether it was caught, and a mission marker is added from a prefab
 * shared by every instance.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WaveInfoFish : MonoBehaviour
{
    private const float MAX_HEIGHT = 80.0f;
    [SerializeField] private Image _image = null;
    private GameObject _missionMarkerObject = null;

    public static GameObject _missionMarkerPrefab = null;

    public void Show(WaveInfoFishData fishData, Color notActivatedColor)
    {
        // A caught fish shows in its own colours, one not caught yet as a silhouette.
        Fish.Info info;
        // If there is no fish data or the id is not found, the current sprite stays as it is.
        if (DataManager.instance.allFishDatas.Count > 0 && DataManager.instance.allFishDatas[0].TryGetValue(fishData.fishId, out info))
            _image.sprite = ResourceManager.GetSprite(info.filename);
        _image.color = fishData.catched ? Color.white : notActivatedColor;
        if (fishData.mission)
            AddMissionMarker();
    }

    public void AddMissionMarker()
    {
        // An instance gets at most one marker, and no marker is made while the shared prefab is
        // null.
        if (_missionMarkerObject != null)
        {
            return;
        }
        if (_missionMarkerPrefab != null)
            _missionMarkerObject = Instantiate(_missionMarkerPrefab, transform);
    }

    public void Set(WaveInfoFishData fishData)
    {
        // Fish not yet caught are drawn in black.
        Show(fishData, Color.black);
    }
}
