/*
 * Creates, tracks and removes the fish objects in the aquarium. MakeFishes destroys any existing
 * fish, builds one fish per data entry under the root transform, then renames them all. It returns
 * the list the factory keeps, so a later MakeFish or RemoveFish also changes what the caller
 * holds. Each fish gets its own talk box, which starts hidden, draws on the shared emotion sprites
 * and follows the fish one unit above it.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class AquariumFishFactory : MonoBehaviour
{
    [SerializeField]
    private GameObject _fishPrefab;
    [SerializeField]
    private Transform _fishRoot;
    [SerializeField]
    private GameObject _fishTalkBoxPrefab;
    [SerializeField]
    private RuntimeAnimatorController _normalAnimController;
    [SerializeField]
    private RuntimeAnimatorController _crawlAnimController;
    [SerializeField]
    private RuntimeAnimatorController _jellyfishAnimController;
    [SerializeField]
    private FlockGroupMaker _flockGroupMaker;
    [SerializeField]
    private AquariumEmotionSpriteContainer _aquariumEmotionSpriteContainer;
    private List<AquariumFish> _fishes;

    public List<AquariumFish> MakeFishes(List<AquariumFishData> fishDatas, Action<AquariumFish> onDownAction)
    {
        DestroyAllFish();
        fishDatas.ForEach(x => MakeFish(x, onDownAction));
        UpdateGroup();
        return _fishes;
    }

    public void DestroyAllFish()
    {
        if (_fishes != null)
        {
            // Unity's Destroy only takes effect at the end of the frame, so these objects still
            // exist for the rest of this frame.
            _fishes.ForEach(x => Destroy(x.gameObject));
        }
        // A new list is made rather than clearing the old one, so a list returned earlier still
        // holds the destroyed fish.
        _fishes = new List<AquariumFish>();
    }

    /// <summary>
    /// Fish of one kind swim together: each is named after its fish id.
    /// </summary>
    public void UpdateGroup()
    {
        // Fish with the same fishId get the same name, for example id 3 gives "Fish_3" for each of
        // them.
        _fishes.ForEach(x => x.name = "Fish_" + x.Data.fishId);
    }

    public AquariumFish MakeFish(AquariumFishData fishData, Action<AquariumFish> onDownAction)
    {
        if (_fishes == null)
        {
            _fishes = new List<AquariumFish>();
        }
        AquariumFish fish = Instantiate(_fishPrefab, _fishRoot).AddComponentIfMiss<AquariumFish>();
        // If the prefab is stored inactive, activating the clone here runs its Awake methods
        // before Init.
        fish.gameObject.SetActive(true);
        fish.Init(fishData, onDownAction);
        fish.TalkBox = Instantiate(_fishTalkBoxPrefab, _fishRoot).AddComponentIfMiss<AquariumFishTalkBox>().SetSpriteContainer(_aquariumEmotionSpriteContainer).SetAttachedFish(fish).SetOffset(Vector3.up);
        // The box stays hidden until something calls Show on it.
        fish.TalkBox.gameObject.SetActive(false);
        _fishes.Add(fish);
        return fish;
    }

    public void SetCrawlerBound(Bound bound)
    {
        _crawlerBound = bound;
    }

    public void RemoveFish(AquariumFish fish)
    {
        // A fish that is not in the list is still destroyed.
        _fishes.Remove(fish);
        Destroy(fish.gameObject);
    }

    private Bound _crawlerBound;
}
