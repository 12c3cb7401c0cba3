using System.IO;
using UnityEngine;

/// <summary>
/// The win screenshot kept for sharing (ShareManager captures it as "shot.png" in persistentDataPath).
/// </summary>
public static class WinImage
{
    private const string FILE_NAME = "shot.png";

    public static void RemoveImgPNG()
    {
        string path = Path.Combine(Application.persistentDataPath, FILE_NAME);
        if (File.Exists(path))
            File.Delete(path);
    }
}
