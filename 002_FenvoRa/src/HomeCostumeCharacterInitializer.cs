using System.Collections.Generic;
using UnityEngine;

public class HomeCostumeCharacterInitializer : MonoBehaviour
{
    [SerializeField] private List<HomeCostumeInfo> _infos;

    private void Start()
    {
        // Every listed character prefab starts hidden.
        _infos.ForEach(info => info.CharacterPrefab.SetActive(false));
    }
}
