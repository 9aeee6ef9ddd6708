// Stand-in for UnityEngine's AnimationClip and the playing of clips (the Unity engine can't be had here). A clip
// has a nominal length of 1 s; its art and events are missing, so every clip fires the relay events the game's
// scripts receive (Trigger and OnEnd at 1/3 and 2/3, DoAction at 1/2, OnComplete and OnEnd at the end), as animation events do:
// by name to the scripts of the playing object (of its parent when a placeholder object has no receiver).
using System;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; internal set; } = 1f;
        public bool legacy { get; set; }
        internal static readonly (string fn, float at)[] s_events = { ("Trigger", 1 / 3f), ("OnEnd", 1 / 3f), ("DoAction", .5f), ("Trigger", 2 / 3f), ("OnEnd", 2 / 3f) };
    }

    // One clip being played: time advances while playing; crossed events fire (unless held); at the end it stops, rewinds and fires OnComplete.
    internal sealed class ClipRun
    {
        internal AnimationClip clip;
        internal bool playing;
        internal int version;
        float m_time;
        internal float time { get => m_time; set { m_time = value; version++; } }

        internal void Start(float at) { m_time = at; playing = true; version++; }
        internal void Stop() { m_time = 0; playing = false; version++; }

        internal void Advance(float dt, Component owner, bool fire = true)
        {
            if (!playing || dt <= 0) return;
            int v = version;
            float len = clip != null ? clip.length : 1f, prev = m_time;
            m_time += dt;
            foreach (var e in AnimationClip.s_events)
            {
                float at = e.at * len;
                if (!fire || at <= prev || at > m_time) continue;
                Send(owner, e.fn);
                if (v != version || !owner) return;
            }
            if (m_time < len) return;
            Stop();
            if (fire) Send(owner, "OnComplete");
            if (fire) Send(owner, "OnEnd");
        }

        static void Send(Component owner, string fn)
        {
            GameObject g = owner.gameObject;
            if (!Receive(g, fn) && g.m_placeholder && g.transform.parent != null) Receive(g.transform.parent.gameObject, fn);
        }

        static bool Receive(GameObject g, string fn)
        {
            bool any = false;
            foreach (var m in g.GetComponents<MonoBehaviour>()) any |= EngineLoop.Call(m, fn, null);
            return any;
        }
    }
}
