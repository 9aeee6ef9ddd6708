// Stand-in for UnityEngine's AudioSource and AudioClip (the Unity engine can't be had here): nothing is heard; a
// played clip (nominal length 1 s) runs on unscaled time and ends after its length unless it loops.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; internal set; } = 1f;
    }

    public sealed class AudioSource : Behaviour
    {
        static readonly List<AudioSource> s_on = new List<AudioSource>();
        static AudioSource() { EngineLoop.Tick += () => { foreach (var a in s_on.ToArray()) a.Advance(); }; }

        [NonSerialized] float m_time;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }

        public void Play() { m_time = 0; isPlaying = clip != null && isActiveAndEnabled; }
        public void Stop() { m_time = 0; isPlaying = false; }

        void OnEnable() { s_on.Add(this); if (playOnAwake) Play(); }
        void OnDisable() { s_on.Remove(this); Stop(); }

        void Advance()
        {
            if (!isPlaying || clip == null) return;
            m_time += Time.unscaledDeltaTime;
            if (m_time < clip.length) return;
            if (loop) m_time %= clip.length; else Stop();
        }
    }
}
