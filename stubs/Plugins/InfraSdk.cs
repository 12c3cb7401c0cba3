// Stand-in for the infra SDK's session object (Service) and its ability-extension enums, as the infra test bed reads them:
// the session holds the signed-in account and the user's level as the game server (APIConnecter's stand-in) answered them.
using UnityEngine.StandIn;

public class Service
{
    public class AccountInfo
    {
        public string UserIdentifier;
    }

    public class UserInfo
    {
        public int Level = 1;
    }

    static Service()
    {
        Engine.OnReset += () => Instance = new Service();
    }

    public static Service Instance { get; private set; } = new Service();

    public AccountInfo Account = new AccountInfo();

    public UserInfo User = new UserInfo();
}

public enum AbilityExtend
{
    Level
}

public enum ExtendLimit
{
    Success,
    Exceeded
}
