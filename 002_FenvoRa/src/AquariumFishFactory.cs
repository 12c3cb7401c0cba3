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
    /// <summary>
    /// One animator controller per movement style: normal swimmers, crawlers and jellyfish.
    /// </summary>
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

    /// <summary>
    /// Takes one data entry per fish and returns the created fish; the same onDownAction is passed
    /// to every fish in the batch.
    /// </summary>
    public List<AquariumFish> MakeFishes(List<AquariumFishData> fishDatas, Action<AquariumFish> onDownAction)
    {
        return null;
    }

    public void DestroyAllFish()
    {
    }

    public void UpdateGroup()
    {
    }

    public AquariumFish MakeFish(AquariumFishData fishData, Action<AquariumFish> onDownAction)
    {
        return null;
    }

    /// <summary>
    /// Crawlers get their own movement bound, separate from the swimming limits in
    /// AquariumFishMover.
    /// </summary>
    public void SetCrawlerBound(Bound bound)
    {
    }

    public void RemoveFish(AquariumFish fish)
    {
    }
}
