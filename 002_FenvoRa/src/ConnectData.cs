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
}
