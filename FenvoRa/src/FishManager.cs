using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The point the caught fish gather at in the result scene.
/// </summary>
public class FishManager : MonoBehaviour
{
    public static FishManager instance { get; private set; }

    void Awake()
    {
        instance = this;
    }

    public static FishManager Instance => instance;

    /// <summary>
    /// The pooled creatures by pool index.
    /// </summary>
    public List<GameObject> GOList = new List<GameObject>();

    /// <summary>
    /// Takes a member of the group not in exclude out of the group and gives its pool index; when
    /// none is left, the group is emptied and the last excluded index is given.
    /// </summary>
    public int FindGroupAnotherID(Octopus.Group group, List<int> exclude)
    {
        foreach (int id in group.groupIds)
        {
            if (exclude.Contains(id) == false)
            {
                group.groupIds.Remove(id);
                return id;
            }
        }
        group.groupIds.Clear();
        return exclude[exclude.Count - 1];
    }

    public void PoolingPush(GameObject fish)
    {
        fish.SetActive(false);
        ResourceManager.instance.Restore(fish);
    }
}
