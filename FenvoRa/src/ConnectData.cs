using System;

/// <summary>
/// 계정연동
/// </summary>
[System.Serializable]
public class ConnectData
{
    /// <summary>
    /// Serializable, so the field names form the stored shape; PlayTime is capitalised unlike the
    /// rest.
    /// </summary>
    public string uid;

    public int gear;

    public int money;

    public int PlayTime;

    public int connect;

    public LoginData loginData;

    public LoginPlatform login_platform;

    public LoginPlatform connected_login_platform;

    public bool is_guest;

    public string guest_id = "";

    public string googleplay_id = "";

    public string facebook_id = "";

    public string ios_id = "";

    public string dev_name = "";

    public string dev_model = "";

    /// <summary>
    /// The account's data summary as shown when choosing between two accounts.
    /// </summary>
    public ConnectData local;

    public string GetString()
    {
        return string.Format("Gear {0} / Money {1} / Play {2}", gear, money, PlayTime);
    }
}
