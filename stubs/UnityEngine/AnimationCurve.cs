// Stand-in for UnityEngine's AnimationCurve and Keyframe (the Unity engine can't be had here): Hermite curves
// through keys with tangents, clamped before the first and after the last key.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Keyframe
    {
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    [Serializable]
    public class AnimationCurve
    {
        Keyframe[] m_keys = Array.Empty<Keyframe>();
        public Keyframe[] keys { get => (Keyframe[])m_keys.Clone(); set => m_keys = value.OrderBy(k => k.time).ToArray(); }

        public float Evaluate(float time)
        {
            var k = m_keys;
            if (k.Length == 0) return 0;
            if (time <= k[0].time) return k[0].value;
            if (time >= k[^1].time) return k[^1].value;
            int i = 1;
            while (k[i].time < time) i++;
            Keyframe a = k[i - 1], b = k[i];
            float dt = b.time - a.time, t = (time - a.time) / dt, t2 = t * t, t3 = t2 * t;
            return (2 * t3 - 3 * t2 + 1) * a.value + (t3 - 2 * t2 + t) * a.outTangent * dt + (-2 * t3 + 3 * t2) * b.value + (t3 - t2) * b.inTangent * dt;
        }
    }
}
