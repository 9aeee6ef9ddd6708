// Stand-in for the Spine 3.6 runtime (spine-csharp, namespace Spine; the library can't be had here): skeleton data
// whose every animation has a nominal length, and an AnimationState whose tracks run on the frame loop and
// fire Complete and End as the game waits for them. Nothing is drawn.
using System.Collections.Generic;

namespace Spine
{
    public class AtlasPage
    {
    }

    public class Animation
    {
        public string name;
        public float duration;
    }

    public class SkeletonData
    {
        /// <summary>
        /// Each call makes a new one-second animation for any name, unlike spine-csharp, which
        /// returns null for a name the skeleton doesn't have.
        /// </summary>
        public Animation FindAnimation(string animationName) => new Animation { name = animationName, duration = 1 };
    }

    public class Skeleton
    {
        public void SetToSetupPose()
        {
        }
    }

    public delegate void TrackEntryDelegate(TrackEntry trackEntry);

    public class TrackEntry
    {
        public Animation animation;
        internal bool loop;
        internal float trackTime;
        public float timeScale = 1;
        public float TimeScale { get => timeScale; set => timeScale = value; }
        public float TrackTime => trackTime;
        public float MixDuration { get; set; }
        public event TrackEntryDelegate Complete;

        internal void OnComplete() => Complete?.Invoke(this);
    }

    public class AnimationState
    {
        readonly SkeletonData m_Data;
        readonly List<TrackEntry> m_Tracks = new List<TrackEntry>();
        readonly List<TrackEntry> m_Ending = new List<TrackEntry>();
        readonly List<(TrackEntry entry, bool complete)> m_Events = new List<(TrackEntry, bool)>();
        bool m_Draining;

        /// <summary>
        /// Only Complete and End exist here; spine-csharp's AnimationState also raises Start,
        /// Interrupt, Dispose and Event.
        /// </summary>
        public event TrackEntryDelegate Complete, End;

        internal AnimationState(SkeletonData data)
        {
            m_Data = data;
        }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            while (m_Tracks.Count <= trackIndex) m_Tracks.Add(null);
            if (m_Tracks[trackIndex] != null) m_Ending.Add(m_Tracks[trackIndex]);
            TrackEntry entry = new TrackEntry { animation = m_Data.FindAnimation(animationName), loop = loop };
            m_Tracks[trackIndex] = entry;
            return entry;
        }

        public void ClearTracks()
        {
            m_Ending.AddRange(m_Tracks);
            m_Tracks.Clear();
            EndAll();
            Drain();
        }

        void EndAll()
        {
            foreach (TrackEntry e in m_Ending)
            {
                if (e != null) m_Events.Add((e, false));
            }
            m_Ending.Clear();
        }

        internal void Update(float delta)
        {
            EndAll();
            foreach (TrackEntry e in m_Tracks)
            {
                if (e == null) continue;
                float d = e.animation.duration, last = e.trackTime;
                e.trackTime += delta * e.timeScale;
                if (e.loop ? (int)(e.trackTime / d) > (int)(last / d) : last < d && e.trackTime >= d) m_Events.Add((e, true));
            }
            Drain();
        }

        void Drain()
        {
            if (m_Draining) return;
            m_Draining = true;
            try
            {
                for (int i = 0; i < m_Events.Count; i++)
                {
                    (TrackEntry e, bool complete) = m_Events[i];
                    if (complete) e.OnComplete();
                    (complete ? Complete : End)?.Invoke(e);
                }
            }
            finally
            {
                m_Events.Clear();
                m_Draining = false;
            }
        }
    }
}
