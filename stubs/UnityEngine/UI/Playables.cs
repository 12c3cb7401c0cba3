// Stand-in for UnityEngine.Playables (no Unity here): playables as plain nodes holding their behaviour and input count; no graph is evaluated.
using System;

namespace UnityEngine.Playables
{
    public struct FrameData
    {
        public float deltaTime { get; set; }
        public float weight { get; set; }
    }

    public struct PlayableGraph
    {
        private object m_Id;

        public static PlayableGraph Create() { return new PlayableGraph { m_Id = new object() }; }
        public bool IsValid() { return m_Id != null; }
    }

    public interface IPlayableBehaviour
    {
        void OnGraphStart(Playable playable);
        void OnGraphStop(Playable playable);
        void OnBehaviourPlay(Playable playable, FrameData info);
        void OnBehaviourPause(Playable playable, FrameData info);
        void PrepareFrame(Playable playable, FrameData info);
        void ProcessFrame(Playable playable, FrameData info, object playerData);
    }

    // One node of a graph: its behaviour (null for a plain playable) and how many inputs it has.
    internal sealed class PlayableNode
    {
        public PlayableGraph graph;
        public object behaviour;
        public int inputCount;
    }

    public struct Playable
    {
        internal PlayableNode node;

        public static Playable Null => default(Playable);

        public static Playable Create(PlayableGraph graph, int inputCount = 0)
        {
            return new Playable { node = new PlayableNode { graph = graph, inputCount = inputCount } };
        }

        public bool IsValid() { return node != null; }
    }

    public struct ScriptPlayable<T> where T : class, IPlayableBehaviour, new()
    {
        internal PlayableNode node;

        public static ScriptPlayable<T> Create(PlayableGraph graph, int inputCount = 0)
        {
            return Create(graph, null, inputCount);
        }

        // The template is copied, as Unity clones it for each playable.
        public static ScriptPlayable<T> Create(PlayableGraph graph, T template, int inputCount = 0)
        {
            // A template that is not ICloneable is shared rather than copied, unlike Unity.
            T behaviour = template is ICloneable c ? (T)c.Clone() : (template ?? new T());
            return new ScriptPlayable<T> { node = new PlayableNode { graph = graph, behaviour = behaviour, inputCount = inputCount } };
        }

        public static implicit operator Playable(ScriptPlayable<T> p) { return new Playable { node = p.node }; }
    }

    public abstract class PlayableBehaviour : IPlayableBehaviour, ICloneable
    {
        public virtual void OnGraphStart(Playable playable) { }
        public virtual void OnGraphStop(Playable playable) { }
        public virtual void OnBehaviourPlay(Playable playable, FrameData info) { }
        public virtual void OnBehaviourPause(Playable playable, FrameData info) { }
        public virtual void PrepareFrame(Playable playable, FrameData info) { }
        public virtual void ProcessFrame(Playable playable, FrameData info, object playerData) { }
        public virtual object Clone() { return MemberwiseClone(); }
    }

    public interface IPlayableAsset
    {
        double duration { get; }
        Playable CreatePlayable(PlayableGraph graph, GameObject owner);
    }

    public abstract class PlayableAsset : ScriptableObject, IPlayableAsset
    {
        public abstract Playable CreatePlayable(PlayableGraph graph, GameObject owner);
        public virtual double duration => double.PositiveInfinity;
    }

    [Serializable]
    public struct ExposedReference<T> where T : Object
    {
        /// <summary>
        /// Only the default value is kept; Unity's ExposedReference also has exposedName and
        /// Resolve.
        /// </summary>
        public Object defaultValue;
    }
}
