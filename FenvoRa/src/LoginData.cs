using System;

/// <summary>
/// The sign-in session kept on the device and sent with a login.
/// </summary>
[Serializable]
public class LoginData
{
    public int platform;
    public string token;
    public string uid;
    public int versionExpire;
    public string currentGid;
    public string currentSid;
    public string currentPid;
}
