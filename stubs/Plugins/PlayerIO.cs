// Stand-in for the Player.IO-style cloud save backend: each player's save is a file named by its user id in a folder under persistentDataPath; nothing leaves this machine.
using System.Collections.Generic;
using System.IO;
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

    private static string Folder { get { return Path.Combine(Application.persistentDataPath, "PlayerIO"); } }

    // The user ids that have a save here.
    public List<string> SaveDataExists()
    {
        List<string> uids = new List<string>();
        if (Directory.Exists(Folder))
            foreach (string file in Directory.GetFiles(Folder))
                uids.Add(Path.GetFileNameWithoutExtension(file));
        return uids;
    }
}
