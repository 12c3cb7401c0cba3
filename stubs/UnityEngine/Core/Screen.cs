// Stand-in for UnityEngine's Screen and SystemInfo (no Unity here): a 1080x1920 portrait phone with a device id kept in persistentDataPath.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Screen
    {
        /// <summary>
        /// Fixed values in this stub. Unity reports the current screen resolution.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
    }

    public enum ScreenOrientation
    {
        Unknown = 0,
        Portrait = 1,
        PortraitUpsideDown = 2,
        LandscapeLeft = 3,
        Landscape = 3,
        LandscapeRight = 4,
        AutoRotation = 5
    }

    public static class SystemInfo
    {
        static string id, idDir;

        public static string deviceUniqueIdentifier
        {
            get
            {
                string dir = Application.persistentDataPath;
                if (id != null && idDir == dir) return id;
                string file = Path.Combine(dir, "device-id.txt");
                id = File.Exists(file) ? File.ReadAllText(file).Trim() : "";
                if (id.Length == 0)
                {
                    id = Guid.NewGuid().ToString("N");
                    File.WriteAllText(file, id);
                }
                idDir = dir;
                return id;
            }
        }

        public static string deviceModel { get { return "Generic Android Phone"; } }
        public static string deviceName { get { return "Android Phone"; } }
        public static string operatingSystem { get { return "Android OS 13 / API-33"; } }
    }
}
