// Stand-in for UnityEngine's audio parts (no Unity here): AudioSource keeps play state and time from game time; nothing is heard.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip() { }
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        bool m_Playing;
        bool m_Paused;
        float m_Time;
        float m_Stamp;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;

        // Playback time follows unscaled game time; a clip without loop ends after its length.
        void Sync()
        {
            float now = Time.realtimeSinceStartup;
            if (m_Playing && !m_Paused)
            {
                m_Time += (now - m_Stamp) * Math.Abs(pitch);
                float len = clip != null ? clip.length : 0f;
                if (len <= 0f || m_Time >= len)
                {
                    if (loop && len > 0f) m_Time %= len;
                    else { m_Playing = false; m_Time = 0f; }
                }
            }
            m_Stamp = now;
        }

        public bool isPlaying { get { Sync(); return m_Playing && !m_Paused; } }

        public float time
        {
            get { Sync(); return m_Time; }
            set { Sync(); m_Time = Math.Max(0f, value); }
        }

        public void Play() { Sync(); m_Playing = clip != null; m_Paused = false; m_Time = 0f; }
        public void Stop() { Sync(); m_Playing = false; m_Paused = false; m_Time = 0f; }
        public void Pause() { Sync(); m_Paused = true; }
        public void PlayOneShot(AudioClip clip) { PlayOneShot(clip, 1f); }
        public void PlayOneShot(AudioClip clip, float volumeScale) { }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { PlayClipAtPoint(clip, position, 1f); }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
