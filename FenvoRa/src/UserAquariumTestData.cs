/*
 * An asset that wraps one UserAquariumData and is created from Unity's asset menu.
 */
using UnityEngine;

[CreateAssetMenu]
public class UserAquariumTestData : ScriptableObject
{
    public UserAquariumData data;
}
