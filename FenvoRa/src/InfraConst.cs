/// <summary>
/// Keeps the preference key names for login method, user id and notification setting, plus the
/// server, version file and local endpoint addresses.
/// </summary>
public class InfraConst
{
    public const string PREFS_GUEST = "GuestConnect";
    public const string PREFS_GOOGLE = "GoogleConnect";
    public const string PREFS_GAMECENTER = "GamecenterConnect";
    public const string PREFS_FACEBOOK = "FacebookConnect";
    public const string PREFS_UID = "UID";
    public const string PREFS_ENABLE_NOTI = "EnableNoti";
    public const string SERVER_URL = "http://game-server.example/game/action";
    public const string INFRA_VERSION_URL = "https://cdn.example/fishercat/android_version.json";
    /// <summary>
    /// Points at the local machine, for running against a server on the same host.
    /// </summary>
    public const string LOCAL_URL = "http://localhost:49254/game/action";
}
