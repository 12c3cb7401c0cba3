// Stand-in for Unity's scene loading (no Unity here): the scene table, LoadScene/LoadSceneAsync and the scene builder that wires serialized fields.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine.StandIn
{
    public static partial class Engine
    {
        class SceneEntry
        {
            public Type[] roots;
            public Action setup;
        }

        static readonly Dictionary<string, SceneEntry> scenes = new Dictionary<string, SceneEntry>();
        static readonly List<string> sceneOrder = new List<string>();
        static readonly List<KeyValuePair<string, AsyncOperation>> asyncLoads = new List<KeyValuePair<string, AsyncOperation>>();
        static readonly Dictionary<Type, FieldInfo[]> serializedFields = new Dictionary<Type, FieldInfo[]>();
        static string pendingLoad;
        static Scene active;

        internal static Scene ActiveScene { get { return active; } }

        internal static string SceneName(int buildIndex)
        {
            return buildIndex >= 0 && buildIndex < sceneOrder.Count ? sceneOrder[buildIndex] : "#" + buildIndex;
        }

        // LoadScene outside a frame loads at once; inside a frame, at the frame's end. Async loads finish at the next frame's start.
        internal static bool RequestScene(string name, AsyncOperation op)
        {
            if (name == null || !scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
                return false;
            }
            if (op != null) asyncLoads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
            else if (inFrame) pendingLoad = name;
            else LoadNow(name);
            return true;
        }

        static void RunAsyncLoads()
        {
            foreach (var load in asyncLoads.ToArray())
            {
                if (!load.Value.allowSceneActivation) { load.Value.progressValue = 0.9f; continue; }
                asyncLoads.Remove(load);
                LoadNow(load.Key);
                load.Value.Complete();
            }
        }

        static void LoadNow(string name)
        {
            Debug.Log("[scene] " + name);
            foreach (GameObject go in LiveObjects())
                if (go.transform.parentT == null && !go.keepOnLoad) DestroyGameObject(go);
            active = new Scene { m_name = name, m_index = sceneOrder.IndexOf(name) };
            Time.levelLoad = Time.scaledTime;
            SceneEntry entry = scenes[name];
            List<GameObject> built = new List<GameObject>();
            var queue = new Queue<KeyValuePair<Component, int>>();
            capture = built;
            try
            {
                foreach (Type type in entry.roots)
                {
                    if (!typeof(Component).IsAssignableFrom(type)) { Debug.LogError("Scene root " + type + " is not a component"); continue; }
                    Component c = Add(new GameObject(type.Name), type, true);
                    if (c != null) queue.Enqueue(new KeyValuePair<Component, int>(c, 0));
                }
                while (queue.Count > 0)
                {
                    var item = queue.Dequeue();
                    Wire(item.Key, item.Value, queue);
                }
            }
            finally { capture = null; }
            try { entry.setup?.Invoke(); }
            finally
            {
                foreach (GameObject go in built) go.suspended = false;
                foreach (GameObject go in built) Wake(go);
            }
        }

        // Fills the null serialized fields of one component the way a scene file would have.
        static void Wire(Component comp, int depth, Queue<KeyValuePair<Component, int>> queue)
        {
            foreach (FieldInfo f in SerializedFields(comp.GetType()))
            {
                if (f.GetValue(comp) != null) continue;
                Type ft = f.FieldType;
                object v = null;
                if (ft == typeof(GameObject)) v = Child(comp, f.Name);
                else if (ft == typeof(Transform) || ft == typeof(RectTransform)) v = Child(comp, f.Name).transform;
                else if (typeof(Component).IsAssignableFrom(ft))
                {
                    if (ft.IsAbstract || ft == typeof(Component) || ft == typeof(Behaviour) || ft == typeof(MonoBehaviour)) continue;
                    if (IsEngine(ft))
                    {
                        if (depth >= (makingPrefab ? 3 : 2)) continue; // a prefab's parts' parts hold their engine parts too
                        Component c = Add(Child(comp, f.Name), ft, true);
                        if (c != null) queue.Enqueue(new KeyValuePair<Component, int>(c, depth + 1));
                        v = c;
                    }
                    else
                    {
                        // A prefab's parts are its own: no scene object, and no deeper than two levels.
                        Component found = makingPrefab ? null : FindAny(ft);
                        if (found == null)
                        {
                            if (makingPrefab && depth >= 2) continue;
                            found = Add(Child(comp, f.Name), ft, true);
                            if (found != null) queue.Enqueue(new KeyValuePair<Component, int>(found, makingPrefab ? depth + 1 : 0));
                        }
                        v = found;
                    }
                }
                else if (typeof(Object).IsAssignableFrom(ft) && ft != typeof(Object) && IsEngine(ft))
                {
                    Object blank = CreateBlank(ft);
                    if (blank != null) blank.name = f.Name;
                    v = blank;
                }
                else v = SerializableValue(ft, 0);
                if (v != null) f.SetValue(comp, v);
            }
        }

        // Unity deserializes a field of a [Serializable] plain class as an instance (its own such
        // fields and lists too), never as null.
        static object SerializableValue(Type ft, int depth)
        {
            // This stub fills at most four nested levels and leaves deeper fields null, while
            // Unity goes down to ten. Array fields also stay null here, where Unity gives an empty
            // array.
            if (depth > 3 || (IsEngine(ft) && !typeof(Events.UnityEventBase).IsAssignableFrom(ft)) || ft.IsAbstract || ft.GetConstructor(Type.EmptyTypes) == null) return null;
            bool list = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>);
            if (!list && !(ft.IsClass && ft.IsDefined(typeof(SerializableAttribute), false))) return null;
            object v = Activator.CreateInstance(ft);
            if (!list)
                foreach (FieldInfo f in SerializedFields(ft))
                    if (f.GetValue(v) == null) f.SetValue(v, SerializableValue(f.FieldType, depth + 1));
            return v;
        }

        static GameObject Child(Component owner, string name)
        {
            GameObject g = new GameObject(name);
            g.transform.SetParent(owner.transform, false);
            return g;
        }

        static Component FindAny(Type t)
        {
            foreach (GameObject go in LiveObjects())
                foreach (Component c in go.components)
                    if (!c.destroyed && t.IsInstanceOfType(c)) return c;
            return null;
        }

        // Types from the stand-in assemblies (as opposed to the game's own).
        internal static bool IsEngine(Type t)
        {
            string n = t.Assembly.GetName().Name;
            return n.StartsWith("UnityEngine") || n == "DOTween" || n == "Plugins";
        }

        static bool IsCoreBase(Type t)
        {
            return t == null || t == typeof(object) || t == typeof(Object) || t == typeof(Component) || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);
        }

        // Serialized as Unity would: public or [SerializeField], not readonly, not [NonSerialized].
        internal static bool IsSerialized(FieldInfo f)
        {
#pragma warning disable SYSLIB0050 // [NonSerialized] is what Unity reads too
            if (f.IsStatic || f.IsInitOnly || f.IsLiteral || f.IsNotSerialized) return false;
#pragma warning restore SYSLIB0050
            if (f.IsPublic) return true;
            // Unity also serializes a private field marked [SerializeReference]; this stub looks
            // only for SerializeField, so such a field is skipped.
            foreach (CustomAttributeData a in f.CustomAttributes)
                if (a.AttributeType.Name == "SerializeField" || a.AttributeType.Name == "SerializeFieldAttribute") return true;
            return false;
        }

        static FieldInfo[] SerializedFields(Type type)
        {
            lock (serializedFields)
            {
                if (serializedFields.TryGetValue(type, out FieldInfo[] hit)) return hit;
                return serializedFields[type] = Array.FindAll(AllFields(type), IsSerialized);
            }
        }
    }
}
