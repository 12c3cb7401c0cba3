/*
 * Loads assets from Resources and pools their copies by file name. Load caches each original it
 * finds. Push fills a per-file queue with inactive copies parented under this object, and Get
 * takes a copy from that queue or makes a new one. Restore or Despawn deactivates a copy and
 * queues it again. m_restorable maps each copy's instance id to its file name, which is how
 * Restore finds the right queue and tells pooled objects from others. Many other helpers call
 * Resources.Load directly and skip these caches.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Text;
using System.IO;

public class ResourceManager : Singleton<ResourceManager>
{
    /// <summary>
    /// Originals are keyed by file name alone, so same-named assets in different folders share one
    /// entry and the first one loaded wins.
    /// </summary>
    public Dictionary<string, Object> m_originalResources;
    public Dictionary<string, Queue<Object>> m_resourcePool;
    /// <summary>
    /// Holds the instance id of each copy made by Push or Get, mapped to the file name of the queue
    /// it returns to.
    /// </summary>
    public Dictionary<int, string> m_restorable;
    private StringBuilder m_stringBuilder;

    public T Load<T>(string file, string path, string extention = "") where T : Object{
        // The collections are created on first use, so each method that touches them calls this
        // first.
        InitPools();
        // A cached original is returned without looking at path, so the path only matters on the
        // first load of a file.
        if (m_originalResources.TryGetValue(file, out Object loaded) && loaded != null)
            return loaded as T;

        m_stringBuilder.Clear();
        // A slash is added only if the path lacks one, so "Fonts" and "Fonts/" both give
        // "Fonts/SilverFrieze_Kor"; an empty path loads from the Resources root.
        if (string.IsNullOrEmpty(path) == false)
        {
            m_stringBuilder.Append(path);
            if (path.EndsWith("/") == false)
                m_stringBuilder.Append('/');
        }
        m_stringBuilder.Append(file).Append(extention);

        T resource = Resources.Load<T>(m_stringBuilder.ToString());
        // A missing asset is not cached, so every later call tries Resources again.
        if (resource != null)
            m_originalResources[file] = resource;
        return resource;
    }

    public void Push<T>(string file, int count = 1){
        InitPools();
        if (m_originalResources.TryGetValue(file, out Object original) == false || original == null)
            original = Load<Object>(file, "");
        if (original == null)
            return;

        if (m_resourcePool.TryGetValue(file, out Queue<Object> queue) == false)
            m_resourcePool[file] = queue = new Queue<Object>();

        for (int i = 0; i < count; i++)
        {
            // Each copy is registered so Restore pools it instead of destroying it; GameObjects
            // wait inactive under this object until Get hands them out.
            Object obj = Instantiate(original);
            m_restorable[obj.GetInstanceID()] = file;
            if (obj is GameObject go)
            {
                go.SetActive(false);
                go.transform.SetParent(transform);
            }
            queue.Enqueue(obj);
        }
    }

    public T Get<T>(string file) where T : Object{
        InitPools();
        Object obj = null;
        if (m_resourcePool.TryGetValue(file, out Queue<Object> queue))
        {
            // Entries destroyed while out of the pool are skipped.
            while (queue.Count > 0 && obj == null)
                obj = queue.Dequeue();
        }

        // An empty or absent queue falls back to a fresh copy, registered like pushed copies so
        // Restore keeps it.
        if (obj == null)
        {
            T original = Load<T>(file, "");
            if (original == null)
                return null;
            obj = Instantiate(original);
            m_restorable[obj.GetInstanceID()] = file;
        }

        // Clearing the parent moves the object out of the pool's hierarchy to the scene root
        // before it is activated.
        if (obj is GameObject go)
        {
            go.transform.SetParent(null);
            go.SetActive(true);
        }
        return obj as T;
    }

    public void Restore<T>(T obj){
        // A component is pooled through its GameObject; any other kind of object is ignored.
        if (obj is Component component)
            Restore(component.gameObject);
        else if (obj is GameObject go)
            Restore(go);
    }

    public void Restore(GameObject obj){
        InitPools();
        if (obj == null)
            return;

        // Objects that did not come from the pool are simply destroyed.
        if (m_restorable.TryGetValue(obj.GetInstanceID(), out string file) == false)
        {
            Destroy(obj);
            return;
        }

        obj.SetActive(false);
        obj.transform.SetParent(transform);
        // A queue is created here when the file was never pushed, as happens for copies that Get
        // made from an empty pool.
        if (m_resourcePool.TryGetValue(file, out Queue<Object> queue) == false)
            m_resourcePool[file] = queue = new Queue<Object>();
        // Without this check, restoring an object twice would queue it twice and Get could hand it
        // to two callers.
        if (queue.Contains(obj) == false)
            queue.Enqueue(obj);
    }

    private void InitPools()
    {
        if (m_originalResources == null) m_originalResources = new Dictionary<string, Object>();
        if (m_resourcePool == null) m_resourcePool = new Dictionary<string, Queue<Object>>();
        if (m_restorable == null) m_restorable = new Dictionary<int, string>();
        if (m_stringBuilder == null) m_stringBuilder = new StringBuilder();
    }

    public GameObject GetGameObjectFromPool(string name)
    {
        return Get<GameObject>(name);
    }

    public GameObject GetObject(string name, Transform parent)
    {
        GameObject obj = GetGameObjectFromPool(name);
        // Passing false keeps the prefab's local position, rotation and scale under the new
        // parent; a null parent leaves the object at the scene root.
        if (obj != null && parent != null)
            obj.transform.SetParent(parent, false);
        return obj;
    }

    public static GameObject CreatePoolObject(string name)
    {
        return instance.GetGameObjectFromPool(name);
    }

    public static Sprite GetSprite(string name)
    {
        return Resources.Load<Sprite>(name);
    }

    /// <summary>
    /// Game settings keyed by E.Resource, read once from the bundled "GameConfig" table
    /// (one "key<TAB>value" a line).
    /// </summary>
    public static Dictionary<E.Resource, ConstantKeyValue> gameConfigs
    {
        get
        {
            // The table is parsed once and cached even if it is missing, so an absent table stays
            // empty for the rest of the run.
            if (_gameConfigs == null)
            {
                _gameConfigs = new Dictionary<E.Resource, ConstantKeyValue>();
                TextAsset table = Resources.Load<TextAsset>("GameConfig");
                if (table != null)
                {
                    foreach (string line in table.text.Split('\n'))
                    {
                        // Trim drops the carriage return; a line needs a key and a value column,
                        // and the key must be an E.Resource member name.
                        string[] cols = line.Trim().Split('\t');
                        if (cols.Length < 2 || System.Enum.TryParse(cols[0], out E.Resource key) == false)
                            continue;
                        // The invariant culture makes "1.5" parse the same under any locale; a bad
                        // number skips the line, and a repeated key keeps its last value.
                        if (float.TryParse(cols[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float value))
                            _gameConfigs[key] = new ConstantKeyValue { key = cols[0], value = value };
                    }
                }
            }
            return _gameConfigs;
        }
    }
    private static Dictionary<E.Resource, ConstantKeyValue> _gameConfigs;

    public System.Threading.Tasks.Task<Dictionary<int, string>> LoadTextKorean()
    {
        // The table is read synchronously and returned as an already finished task.
        return System.Threading.Tasks.Task.FromResult(LoadText("Text/Korean"));
    }

    public System.Threading.Tasks.Task<Dictionary<int, string>> LoadTextEnglish()
    {
        return System.Threading.Tasks.Task.FromResult(LoadText("Text/English"));
    }

    /// <summary>
    /// Reads a text table of "id<TAB>text" lines; an absent table gives an empty one.
    /// </summary>
    private static Dictionary<int, string> LoadText(string path)
    {
        Dictionary<int, string> texts = new Dictionary<int, string>();
        TextAsset table = Resources.Load<TextAsset>(path);
        if (table == null)
            return texts;

        foreach (string line in table.text.Split('\n'))
        {
            int tab = line.IndexOf('\t');
            // A line must start with a number followed by a tab; the text is everything after the
            // first tab, and a written backslash-n becomes a line break. A repeated id keeps its
            // last text.
            if (tab > 0 && int.TryParse(line.Substring(0, tab), out int id))
                texts[id] = line.Substring(tab + 1).TrimEnd('\r').Replace("\\n", "\n");
        }
        return texts;
    }

    public Font GetFontSilverFrieze_Kor()
    {
        return Load<Font>("SilverFrieze_Kor", "Fonts");
    }

    /// <summary>
    /// Loads the game's shaders once so they are ready before the first scene uses them.
    /// </summary>
    public void CacheShader()
    {
        InitPools();
        // Shaders go into the same cache Load reads, keyed by their own names, so a later
        // Load<Shader> of that name returns the cached one.
        foreach (Shader shader in Resources.LoadAll<Shader>("Shaders"))
            m_originalResources[shader.name] = shader;
    }

    public static void LoadAssetAsync<T>(string key, System.Action<T> onLoaded) where T : Object
    {
        // Loads synchronously, so onLoaded runs before this returns; a missing asset only logs an
        // error and the callback is never called.
        T asset = Resources.Load<T>(key);
        if (asset == null)
        {
            Debug.LogError("asset not found: " + key);
            return;
        }
        onLoaded?.Invoke(asset);
    }

    /// <summary>
    /// The extra stage art; ready once its atlas is loaded.
    /// </summary>
    public static bool IsInitialized => GetAdditionalStageAtlas() != null;

    public static Texture2D GetAdditionalStageAtlas()
    {
        return Resources.Load<Texture2D>("AdditionalStage/atlas");
    }

    public static Sprite GetAdditionalStageImage(string name)
    {
        return Resources.Load<Sprite>("AdditionalStage/" + name);
    }

    /// <summary>
    /// A new copy of the prefab "folder/name".
    /// </summary>
    public static GameObject GetGameResources(string folder, string name)
    {
        return Object.Instantiate(Resources.Load<GameObject>(folder + "/" + name));
    }

    public void LoadOrLog(string path, System.Action<GameObject> onLoaded)
    {
        LoadAssetAsync(path, onLoaded);
    }

    /// <summary>
    /// A large costume or stage sprite from its bundle folder ("Stage", "i_boat_flag.PNG" loads
    /// "Stage/i_boat_flag").
    /// </summary>
    public static Sprite GetCostumeLarge(string bundle, string fileName)
    {
        return Resources.Load<Sprite>(bundle + "/" + Path.GetFileNameWithoutExtension(fileName));
    }

    public static Sprite LoadSprite(string name)
    {
        return GetSprite(name);
    }

    public Sprite GetDecoSprite(string name)
    {
        return GetSprite(name);
    }

    /// <summary>
    /// The UI atlas sprite of this number.
    /// </summary>
    public Sprite GetSprite(int index)
    {
        return GetSprite("UIAtlas/" + index);
    }

    /// <summary>
    /// A new object made from the configured prefab.
    /// </summary>
    public GameObject Get(ConfigPrefabs prefab)
    {
        // The enum value's name picks the prefab under "Prefabs". The copy is not registered, so
        // Restore or Despawn destroys it instead of pooling it.
        return Instantiate(Resources.Load<GameObject>("Prefabs/" + prefab));
    }

    /// <summary>
    /// A new object of the pooled prefab of this name, with its component of type T.
    /// </summary>
    public static T Spawn<T>(string name) where T : Component
    {
        GameObject obj = CreatePoolObject(name);
        // A prefab that has no T gets one added at run time.
        T component = obj.GetComponent<T>();
        if (component == null)
            component = obj.AddComponent<T>();
        return component;
    }

    public Sprite GetSpriteFromAtlas(string atlas, string name)
    {
        return GetSprite(atlas + "/" + name);
    }

    public GameObject Spawn(string name)
    {
        return CreatePoolObject(name);
    }

    /// <summary>
    /// A pooled object of this name at pos with its T; null when the pool has no such prefab.
    /// </summary>
    public T Spawn<T>(string name, Vector3 pos) where T : Component
    {
        GameObject obj = CreatePoolObject(name);
        if (obj == null)
            return null;
        obj.transform.position = pos;
        // Also null when the object has no T, though the object has already been taken from the
        // pool and activated.
        return obj.GetComponent<T>();
    }

    public GameObject SpawnVfx(string name, Vector3 pos)
    {
        GameObject obj = CreatePoolObject(name);
        obj.transform.position = pos;
        return obj;
    }

    public GameObject SpawnVfx(string name, Transform parent, Vector3 localPos)
    {
        // localPos is relative to the parent that GetObject set.
        GameObject obj = GetObject(name, parent);
        obj.transform.localPosition = localPos;
        return obj;
    }

    public void Despawn(GameObject obj)
    {
        Restore(obj);
    }
}
