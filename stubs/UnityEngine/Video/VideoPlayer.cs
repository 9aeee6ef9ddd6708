// Stand-in for UnityEngine.Video's VideoPlayer and VideoClip (the Unity engine can't be had here): nothing is shown
// or heard. Prepare completes on the next frame (prepareCompleted); a played video (nominal length 1 s, unscaled
// time) raises started on its first frame and loopPointReached at its end, then stops.
using System.Collections.Generic;

namespace UnityEngine.Video
{
    public enum VideoSource { VideoClip, Url }

    public enum VideoAudioOutputMode { None, AudioSource, Direct }

    public sealed class VideoClip : Object { }

    public sealed class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public delegate void ErrorEventHandler(VideoPlayer source, string message);

        static readonly List<VideoPlayer> s_on = new List<VideoPlayer>();
        static VideoPlayer() { EngineLoop.Tick += () => { foreach (var v in s_on.ToArray()) v.Advance(); }; }

        const double k_Length = 1;
        bool m_preparing, m_starting, m_woke;

        public event EventHandler prepareCompleted, started, loopPointReached;
        /// <summary>
        /// Nothing in this stub raises errorReceived; Unity raises it when the player meets an
        /// error.
        /// </summary>
        public event ErrorEventHandler errorReceived;

        public bool playOnAwake { get; set; } = true;
        public VideoSource source { get; set; }
        public VideoClip clip { get; set; }
        public VideoAudioOutputMode audioOutputMode { get; set; } = VideoAudioOutputMode.Direct;
        public ushort controlledAudioTrackCount { get; set; }
        public bool isPrepared { get; private set; }
        public bool isPlaying { get; private set; }
        public double time { get; private set; }

        /// <summary>
        /// This and SetTargetAudioSource ignore their arguments in this stub; in Unity they choose
        /// which audio tracks play and which AudioSource a track plays through.
        /// </summary>
        public void EnableAudioTrack(ushort trackIndex, bool enabled) { }
        public void SetTargetAudioSource(ushort trackIndex, AudioSource source) { }

        public void Prepare() { if (!isPrepared) m_preparing = true; }
        public void Play()
        {
            if (isPlaying) return;
            isPlaying = m_starting = true;
            if (!isPrepared) m_preparing = true;
        }
        public void Stop() { isPlaying = m_starting = m_preparing = isPrepared = false; time = 0; }

        void OnEnable() => s_on.Add(this);
        void OnDisable() { s_on.Remove(this); Stop(); }

        void Advance()
        {
            if (!this) { s_on.Remove(this); return; }
            if (!m_woke) { m_woke = true; if (playOnAwake) Play(); }
            if (m_preparing)
            {
                m_preparing = false;
                isPrepared = true;
                prepareCompleted?.Invoke(this);
                return;
            }
            if (!isPlaying || !isPrepared) return;
            if (m_starting) { m_starting = false; started?.Invoke(this); return; }
            time += Time.unscaledDeltaTime;
            if (time < k_Length) return;
            isPlaying = false;
            time = 0;
            loopPointReached?.Invoke(this);
        }
    }
}
