// Stand-in for UnityEngine's legacy Animation and AnimationState (the Unity engine can't be had here): states by
// clip name (a name never seen gets a blank clip), Play/CrossFade/Stop/IsPlaying, time and enabled per state;
// clips advance each frame by Time.deltaTime and end after their length (see AnimationClip); a state under a playing
// state of a higher layer has no weight, so its events don't fire. Nothing is drawn.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class AnimationState
    {
        internal readonly ClipRun m_run = new ClipRun();
        public float time { get => m_run.time; set => m_run.time = value; }
        public bool enabled { get => m_run.playing; set { m_run.playing = value; m_run.version++; } }
        public int layer { get; set; }
    }

    public sealed class Animation : Behaviour
    {
        static readonly List<Animation> s_on = new List<Animation>();
        static Animation() { EngineLoop.Tick += () => { foreach (var a in s_on.ToArray()) a.Advance(); }; }

        [NonSerialized] readonly Dictionary<string, AnimationState> m_states = new Dictionary<string, AnimationState>();
        AnimationClip m_clip;

        public AnimationClip clip { get => m_clip; set => m_clip = value; }

        public AnimationState this[string name]
        {
            get
            {
                if (!m_states.TryGetValue(name, out var s))
                {
                    s = m_states[name] = new AnimationState();
                    s.m_run.clip = m_clip != null && m_clip.name == name ? m_clip : new AnimationClip { name = name };
                }
                return s;
            }
        }

        public bool Play() => m_clip != null && Play(m_clip.name);
        public bool Play(string animation)
        {
            var s = this[animation];
            foreach (var o in m_states.Values) if (o != s && o.layer == s.layer && o.m_run.playing) o.m_run.Stop();
            if (!s.m_run.playing) s.m_run.Start(s.m_run.time);
            return true;
        }
        public void CrossFade(string animation) => Play(animation);
        public bool IsPlaying(string name) => m_states.TryGetValue(name, out var s) && s.m_run.playing;
        public void Stop() { foreach (var s in m_states.Values) s.m_run.Stop(); }
        public void Sample() { }

        void OnEnable() => s_on.Add(this);
        void OnDisable() => s_on.Remove(this);

        void Advance()
        {
            if (!this) { s_on.Remove(this); return; }
            var on = m_states.Values.Where(s => s.m_run.playing).ToArray();
            int top = on.Length > 0 ? on.Max(s => s.layer) : 0;
            foreach (var s in on) s.m_run.Advance(Time.deltaTime, this, s.layer == top);
        }
    }
}
