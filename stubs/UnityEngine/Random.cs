// Stand-in for UnityEngine's Random (the Unity engine can't be had here): one seedable source; int Range excludes max, float Range includes it.
namespace UnityEngine
{
    public static class Random
    {
        static System.Random s_Rng = new System.Random();
        public static void InitState(int seed) { s_Rng = new System.Random(seed); }
        public static float value => (float)s_Rng.NextDouble();
        public static int Range(int min, int max) => max <= min ? min : s_Rng.Next(min, max);
        public static float Range(float min, float max) => min + (max - min) * (float)(s_Rng.Next(0x1000001) / (double)0x1000000);
        public static Color ColorHSV()
        {
            float h = value * 6, s = value, v = value, c = v * s, x = c * (1 - Mathf.Abs(h % 2 - 1)), m = v - c;
            int i = (int)h % 6;
            float r = i == 0 || i == 5 ? c : i == 1 || i == 4 ? x : 0;
            float g = i == 1 || i == 2 ? c : i == 0 || i == 3 ? x : 0;
            float b = i == 3 || i == 4 ? c : i == 2 || i == 5 ? x : 0;
            return new Color(r + m, g + m, b + m);
        }
    }
}
