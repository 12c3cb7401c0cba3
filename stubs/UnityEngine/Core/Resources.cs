// Stand-in for UnityEngine's Resources, TextAsset and ScriptableObject (no Unity here): text files from Engine.ResourcesPath, blank placeholders otherwise.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        internal static void Clear() { cache.Clear(); }

        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

        public static Object Load(string path) { return Load(path, typeof(Object)); }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            string key = systemTypeInstance.FullName + "|" + path;
            if (cache.TryGetValue(key, out Object hit) && hit) return hit;
            Object made = Make(path, systemTypeInstance);
            if (made != null) cache[key] = made;
            return made;
        }

        static Object Make(string path, Type type)
        {
            string name = path.Replace('\\', '/');
            name = name.Substring(name.LastIndexOf('/') + 1);
            if (type == typeof(Object) || typeof(TextAsset).IsAssignableFrom(type))
            {
                string file = FindFile(path);
                if (file != null)
                {
                    byte[] bytes = File.ReadAllBytes(file);
                    return new TextAsset(bytes) { name = name };
                }
                if (type != typeof(Object)) return null;
                type = typeof(GameObject);
            }
            // In this stub a path with nothing behind it still gives a blank prefab. Unity's
            // Resources.Load returns null for such a path.
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                if (type == typeof(GameObject)) return Engine.NewPrefab(name);
                if (type.IsAbstract || type.IsInterface) return null;
                return Engine.NewPrefab(name, type);
            }
            Object blank = Engine.CreateBlank(type);
            if (blank != null) blank.name = name;
            return blank;
        }

        static string FindFile(string path)
        {
            string full = Path.Combine(Engine.ResourcesPath, path);
            string dir = Path.GetDirectoryName(full), stem = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            if (File.Exists(full)) return full;
            foreach (string f in Directory.GetFiles(dir, stem + ".*"))
                if (Path.GetFileNameWithoutExtension(f) == stem) return f;
            return null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            List<T> list = new List<T>();
            string dir = Path.Combine(Engine.ResourcesPath, path);
            if (!Directory.Exists(dir)) return list.ToArray();
            List<string> files = new List<string>(Directory.GetFiles(dir, "*", SearchOption.AllDirectories));
            files.Sort(StringComparer.Ordinal);
            foreach (string f in files)
            {
                string rel = Path.GetRelativePath(Engine.ResourcesPath, f).Replace('\\', '/');
                int dot = rel.LastIndexOf('.');
                if (dot > rel.LastIndexOf('/')) rel = rel.Substring(0, dot);
                if (Load(rel, typeof(T)) is T t) list.Add(t);
            }
            return list.ToArray();
        }

        public static Object[] LoadAll(string path) { return LoadAll<Object>(path); }

        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            // Completes at once and unloads nothing. Unity frees unreferenced assets
            // asynchronously.
            op.Complete();
            return op;
        }
    }

    public class TextAsset : Object
    {
        byte[] data;

        public TextAsset() : this("") { }

        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }

        internal TextAsset(byte[] bytes) { data = bytes; }

        public byte[] bytes { get { return data; } }

        public string text
        {
            get
            {
                int skip = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(data, skip, data.Length - skip);
            }
        }

        public override string ToString() { return text; }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }

        public static ScriptableObject CreateInstance(Type type)
        {
            ScriptableObject so = (ScriptableObject)Engine.CreateBlank(type);
            if (so == null) return null;
            Engine.Call(so, "Awake");
            Engine.Call(so, "OnEnable");
            return so;
        }
    }
}
