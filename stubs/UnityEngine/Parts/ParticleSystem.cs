// Stand-in for UnityEngine's ParticleSystem (no Unity here): play state, playback time and module settings kept on the component; no particles are drawn.
using System;

namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        bool m_Playing;
        bool m_Paused;
        float m_Time;
        float m_Stamp;
        int m_Count;

        // settings written through the module structs
        internal MinMaxGradient m_StartColor = new MinMaxGradient(Color.white);
        internal MinMaxCurve m_StartSpeed = new MinMaxCurve(5f);
        internal MinMaxCurve m_StartLifetime = new MinMaxCurve(5f);
        internal int m_MaxParticles = 1000;
        internal float m_SimulationSpeed = 1f;
        internal float m_Duration = 5f;
        internal bool m_Loop = true;
        internal bool m_PlayOnAwake = true;
        internal bool m_EmissionEnabled = true;
        internal MinMaxCurve m_RateOverTime = new MinMaxCurve(10f);

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);

        public float emissionRate
        {
            get { return m_RateOverTime.constant; }
            set { m_RateOverTime = new MinMaxCurve(value); }
        }

        // Playback time runs with scaled game time while playing.
        void Sync()
        {
            float now = Time.time;
            if (m_Playing && !m_Paused)
            {
                m_Time += (now - m_Stamp) * m_SimulationSpeed;
                if (m_Loop)
                {
                    if (m_Duration > 0f && m_Time >= m_Duration) m_Time %= m_Duration;
                }
                else if (m_Time >= m_Duration + m_StartLifetime.constantMax)
                {
                    m_Time = m_Duration;
                    m_Playing = false;
                    m_Count = 0;
                }
            }
            m_Stamp = now;
        }

        public bool isPlaying { get { Sync(); return m_Playing && !m_Paused; } }
        public bool isPaused { get { Sync(); return m_Playing && m_Paused; } }

        public float time
        {
            get { Sync(); return m_Time; }
            set { Sync(); m_Time = Math.Max(0f, value); }
        }

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            ForEach(withChildren, p =>
            {
                p.Sync();
                if (!p.m_Playing) p.m_Time = 0f;
                p.m_Playing = true;
                p.m_Paused = false;
            });
        }

        public void Stop() { Stop(true); }

        public void Stop(bool withChildren)
        {
            ForEach(withChildren, p => { p.Sync(); p.m_Playing = false; p.m_Paused = false; p.m_Time = 0f; p.m_Count = 0; });
        }

        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { ForEach(withChildren, p => { p.Sync(); p.m_Paused = true; }); }

        public void Clear() { Clear(true); }
        public void Clear(bool withChildren) { ForEach(withChildren, p => p.m_Count = 0); }

        public void Emit(int count)
        {
            Sync();
            m_Count = Math.Min(m_MaxParticles, m_Count + Math.Max(0, count));
        }

        public void Simulate(float t) { Simulate(t, true, true); }
        public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }

        // As Unity: fast-forwards by t seconds and leaves the system paused.
        public void Simulate(float t, bool withChildren, bool restart)
        {
            ForEach(withChildren, p =>
            {
                p.Sync();
                if (restart) p.m_Time = 0f;
                p.m_Time += t * p.m_SimulationSpeed;
                p.m_Playing = true;
                p.m_Paused = true;
            });
        }

        void ForEach(bool withChildren, Action<ParticleSystem> act)
        {
            if (!withChildren) { act(this); return; }
            foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) act(p);
        }

        public struct MainModule
        {
            readonly ParticleSystem ps;
            internal MainModule(ParticleSystem ps) { this.ps = ps; }

            public MinMaxGradient startColor { get { return ps.m_StartColor; } set { ps.m_StartColor = value; } }
            public MinMaxCurve startSpeed { get { return ps.m_StartSpeed; } set { ps.m_StartSpeed = value; } }
            public MinMaxCurve startLifetime { get { return ps.m_StartLifetime; } set { ps.m_StartLifetime = value; } }
            public int maxParticles { get { return ps.m_MaxParticles; } set { ps.m_MaxParticles = Math.Max(0, value); } }
            public float simulationSpeed { get { return ps.m_SimulationSpeed; } set { ps.Sync(); ps.m_SimulationSpeed = value; } }
            public float duration { get { return ps.m_Duration; } set { ps.m_Duration = value; } }
            public bool loop { get { return ps.m_Loop; } set { ps.Sync(); ps.m_Loop = value; } }
            public bool playOnAwake { get { return ps.m_PlayOnAwake; } set { ps.m_PlayOnAwake = value; } }
        }

        public struct EmissionModule
        {
            readonly ParticleSystem ps;
            internal EmissionModule(ParticleSystem ps) { this.ps = ps; }

            public bool enabled { get { return ps.m_EmissionEnabled; } set { ps.m_EmissionEnabled = value; } }
            public MinMaxCurve rateOverTime { get { return ps.m_RateOverTime; } set { ps.m_RateOverTime = value; } }
        }

        public struct MinMaxCurve
        {
            public float constantMin;
            public float constantMax;

            public MinMaxCurve(float constant) { constantMin = constant; constantMax = constant; }
            public MinMaxCurve(float min, float max) { constantMin = min; constantMax = max; }

            public float constant { get { return constantMax; } set { constantMin = value; constantMax = value; } }

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MinMaxGradient
        {
            public Color colorMin;
            public Color colorMax;

            public MinMaxGradient(Color color) { colorMin = color; colorMax = color; }
            public MinMaxGradient(Color min, Color max) { colorMin = min; colorMax = max; }

            public Color color { get { return colorMax; } set { colorMin = value; colorMax = value; } }

            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }
    }
}
