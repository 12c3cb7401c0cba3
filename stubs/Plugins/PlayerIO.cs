// Stand-in for the Player.IO-style cloud save backend: it knows a player's save by the one the game keeps on this device (PlayerPrefs): the signed-in account's id ("LoginData") once a nickname has been confirmed; nothing leaves this machine.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

public class PlayerIO
{
    private static PlayerIO _instance;

    public static PlayerIO Instance
    {
        get
        {
            if (_instance == null)
                _instance = new PlayerIO();
            return _instance;
        }
    }

    // The user ids that have a save here.
    public List<string> SaveDataExists()
    {
        List<string> uids = new List<string>();
        string loginData = PlayerPrefs.GetString("LoginData", "");
        if (PlayerPrefs.HasKey("Nickname") && loginData.Length > 0)
            uids.Add(JsonDocument.Parse(loginData).RootElement.GetProperty("uid").GetString());
        return uids;
    }
}
