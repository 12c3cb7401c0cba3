// Stand-in for the cloud-save backup service (no cloud here): a backup is a file per language under persistentDataPath
// holding the time it was made (PlayerPrefs are saved first); a download reports whether that file exists.
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class CloudBackupManager
{
    private static CloudBackupManager _instance;
    public static CloudBackupManager instance
    {
        get
        {
            if (_instance == null)
                _instance = new CloudBackupManager();
            return _instance;
        }
    }

    private bool saveTimer;

    private static string BackupPath(int languageId)
    {
        return Path.Combine(Application.persistentDataPath, "cloud-backup-" + languageId + ".json");
    }

    public void CreateCloudBackupData()
    {
        PlayerPrefs.Save();
        int languageId = PlayerPrefs.GetInt("curLanguage", 0);
        File.WriteAllText(BackupPath(languageId), DateTime.UtcNow.ToString("o"));
        Debug.Log("[cloud] backup made");
    }

    /// <summary>
    /// Answers 200 when a backup of that language exists, else 404.
    /// </summary>
    public IEnumerator DownloadCloudSaveDataWithLanguageID(int languageId, Action<bool, uint> callback)
    {
        yield return null;
        bool found = File.Exists(BackupPath(languageId));
        callback?.Invoke(true, found ? 200u : 404u);
    }

    public void SaveCloudDataTimer(bool on)
    {
        saveTimer = on;
    }
}
