/// <summary>
/// The sign-in platform's name as analytics events report it.
/// </summary>
public static class LoginPlatformUtil
{
    public static string Convert(AuthType authType)
    {
        switch (authType)
        {
            case AuthType.LC_IL_DEVICE_ID: return "guest";
            case AuthType.LC_IL_GL: return "google";
            case AuthType.LC_IL_FB: return "facebook";
            case AuthType.LC_IL_APPLE_ID: return "apple";
            default: return authType.ToString();
        }
    }
}
