using UnityEngine;

/// <summary>
/// The master tables: common ones (collectables) and the player's (harpoons).
/// </summary>
public class MasterManager : MonoBehaviour
{
    public class Common
    {
        public ResourceMaster resourceMaster = new ResourceMaster();
    }

    public class User
    {
        public UserHarpoonMaster userHarpoonMaster = new UserHarpoonMaster();
    }

    public Common CommonMaster = new Common();

    public User UserMaster = new User();
}
