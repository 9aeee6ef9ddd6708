// Stand-in for UnityEngine's ParticleSystem (the Unity engine can't be had here): nothing is emitted or drawn; the
// main module keeps the start colour and gives the nominal duration of 1 s.
namespace UnityEngine
{
    public sealed class ParticleSystem : Component
    {
        MinMaxGradient m_startColor = new MinMaxGradient(Color.white);

        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) => new MinMaxGradient(color);
        }

        public struct MainModule
        {
            readonly ParticleSystem m_system;
            internal MainModule(ParticleSystem system) { m_system = system; }
            public float duration => 1f;
            public MinMaxGradient startColor { get => m_system.m_startColor; set => m_system.m_startColor = value; }
        }

        public MainModule main => new MainModule(this);
        public void Play() { }
        public void Stop() { }
    }
}
