// Stand-in for UnityEngine's Animator and its small types (no Unity here): records parameters and the state last played; the state's time advances with game time (1 s per cycle). No controller graph runs.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public enum AnimatorControllerParameterType
    {
        Float = 1,
        Int = 3,
        Bool = 4,
        Trigger = 9
    }

    public class AnimatorControllerParameter
    {
        public string name { get; set; }
        public AnimatorControllerParameterType type { get; set; }
        public float defaultFloat { get; set; }
        public int defaultInt { get; set; }
        public bool defaultBool { get; set; }
        internal object m_Value; // the value set on the animator
    }

    public struct AnimatorStateInfo
    {
        internal string m_Name;
        internal int m_Short;
        internal int m_Full;
        internal float m_Normalized;
        internal float m_Speed;

        public float normalizedTime => m_Normalized;
        public float length => 1f;
        public float speed => m_Speed;
        public bool loop => true;

        public bool IsName(string name)
        {
            int h = Animator.StringToHash(name);
            return h == m_Short || h == m_Full;
        }
    }

    public class RuntimeAnimatorController : Object
    {
        public RuntimeAnimatorController() { }
    }

    public class AnimationClip : Object
    {
        public AnimationClip() { }
        public float length { get; set; } = 1f;
    }

    public abstract class StateMachineBehaviour : ScriptableObject
    {
        public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
    }

    public class Animator : Behaviour
    {
        const float StateLength = 1f;

        static readonly Dictionary<int, string> names = new Dictionary<int, string>();
        // a list (not a dictionary) so that Instantiate gives the copy its own parameters
        List<AnimatorControllerParameter> m_Params = new List<AnimatorControllerParameter>();
        string m_State = "";
        int m_StateHash;
        float m_StateTime;
        float m_Stamp = -1f;
        float m_Speed = 1f;
        bool m_Initialized;

        public bool isInitialized { get { Sync(); return m_Initialized; } }

        public float speed
        {
            get { return m_Speed; }
            set { Sync(); m_Speed = value; }
        }

        public AnimatorControllerParameter[] parameters => m_Params.ToArray();

        // Unity's name hash is the CRC-32 of the name.
        public static int StringToHash(string name)
        {
            uint crc = 0xFFFFFFFFu;
            foreach (byte b in Encoding.UTF8.GetBytes(name ?? ""))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
            }
            return (int)(crc ^ 0xFFFFFFFFu);
        }

        // Brings the state time up to the current game time while the animator runs.
        void Sync()
        {
            float now = Time.time;
            bool running = enabled && gameObject.activeInHierarchy;
            if (running) m_Initialized = true;
            if (running && m_Stamp >= 0f) m_StateTime += (now - m_Stamp) * m_Speed;
            m_Stamp = now;
        }

        public void Update(float deltaTime)
        {
            Sync();
            m_StateTime += deltaTime * m_Speed;
        }

        public void Rebind()
        {
            foreach (AnimatorControllerParameter p in m_Params)
                p.m_Value = p.type == AnimatorControllerParameterType.Float ? p.defaultFloat
                    : p.type == AnimatorControllerParameterType.Int ? p.defaultInt
                    : (object)(p.type == AnimatorControllerParameterType.Bool && p.defaultBool);
            m_State = "";
            m_StateHash = 0;
            m_StateTime = 0f;
            m_Stamp = Time.time;
        }

        public void Play(string stateName) { Play(stateName, -1, float.NegativeInfinity); }
        public void Play(string stateName, int layer) { Play(stateName, layer, float.NegativeInfinity); }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            names[StringToHash(stateName)] = stateName;
            Play(StringToHash(stateName), layer, normalizedTime);
        }

        public void Play(int stateNameHash) { Play(stateNameHash, -1, float.NegativeInfinity); }
        public void Play(int stateNameHash, int layer) { Play(stateNameHash, layer, float.NegativeInfinity); }

        // A negative-infinity time keeps the current time when replaying the same state, as Unity.
        public void Play(int stateNameHash, int layer, float normalizedTime)
        {
            Sync();
            bool same = stateNameHash == m_StateHash;
            m_StateHash = stateNameHash;
            m_State = names.TryGetValue(stateNameHash, out string n) ? n : "";
            if (float.IsNegativeInfinity(normalizedTime)) { if (!same) m_StateTime = 0f; }
            else m_StateTime = normalizedTime * StateLength;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            Sync();
            return new AnimatorStateInfo
            {
                m_Name = m_State,
                m_Short = m_StateHash,
                m_Full = m_State.Length > 0 ? StringToHash("Base Layer." + m_State) : m_StateHash,
                m_Normalized = m_StateTime / StateLength,
                m_Speed = m_Speed
            };
        }

        public T[] GetBehaviours<T>() where T : StateMachineBehaviour => new T[0]; // no controller asset holds any here

        void Set(string name, AnimatorControllerParameterType type, object value)
        {
            Sync();
            AnimatorControllerParameter p = m_Params.Find(q => q.name == name);
            if (p == null) m_Params.Add(p = new AnimatorControllerParameter { name = name, type = type });
            p.m_Value = value;
        }

        T Get<T>(string name)
        {
            AnimatorControllerParameter p = m_Params.Find(q => q.name == name);
            return p != null && p.m_Value is T t ? t : default(T);
        }

        static string NameOf(int id) => names.TryGetValue(id, out string n) ? n : "#" + id;
        static void Remember(string name) { names[StringToHash(name)] = name; }

        public void SetFloat(string name, float value) { Remember(name); Set(name, AnimatorControllerParameterType.Float, value); }
        public void SetFloat(int id, float value) { Set(NameOf(id), AnimatorControllerParameterType.Float, value); }
        public float GetFloat(string name) => Get<float>(name);
        public float GetFloat(int id) => GetFloat(NameOf(id));
        public void SetInteger(string name, int value) { Remember(name); Set(name, AnimatorControllerParameterType.Int, value); }
        public void SetInteger(int id, int value) { Set(NameOf(id), AnimatorControllerParameterType.Int, value); }
        public int GetInteger(string name) => Get<int>(name);
        public int GetInteger(int id) => GetInteger(NameOf(id));
        public void SetBool(string name, bool value) { Remember(name); Set(name, AnimatorControllerParameterType.Bool, value); }
        public void SetBool(int id, bool value) { Set(NameOf(id), AnimatorControllerParameterType.Bool, value); }
        public bool GetBool(string name) => Get<bool>(name);
        public bool GetBool(int id) => GetBool(NameOf(id));
        public void SetTrigger(string name) { Remember(name); Set(name, AnimatorControllerParameterType.Trigger, true); }
        public void SetTrigger(int id) { Set(NameOf(id), AnimatorControllerParameterType.Trigger, true); }
        public void ResetTrigger(string name) { Remember(name); Set(name, AnimatorControllerParameterType.Trigger, false); }
        public void ResetTrigger(int id) { Set(NameOf(id), AnimatorControllerParameterType.Trigger, false); }
    }
}
