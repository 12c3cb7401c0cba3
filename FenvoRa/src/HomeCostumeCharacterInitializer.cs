using System.Collections.Generic;
using UnityEngine;

public class HomeCostumeCharacterInitializer : MonoBehaviour
{
    [SerializeField] private List<HomeCostumeInfo> _infos;

    private void Start()
    {
        // Every listed character prefab starts hidden.
        _infos.ForEach(info => info.CharacterPrefab.SetActive(false));
        // Each creature's button follows it and hands its touches to it; the worn costume's shows.
        _infos.ForEach(info =>
        {
            info.button.SetFollowObject(info.character.transform);
            info.button.AddPointDownAction(info.character.OnDown);
            info.button.AddPointUpAction(info.character.OnUp);
            info.CharacterPrefab.SetActive(info.id == Global.currentCostumeType);
            info.button.gameObject.SetActive(info.id == Global.currentCostumeType);
        });
    }
}
