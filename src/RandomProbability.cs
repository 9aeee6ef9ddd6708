public static class RandomProbability
{
    /// <summary>
    /// Index picked with probability proportional to its weight.
    /// </summary>
    public static int Get(float[] weights)
    {
        float total = 0;
        foreach (float w in weights)
            total += w;
        float r = UnityEngine.Random.Range(0f, total);
        for (int i = 0; i < weights.Length; i++)
        {
            r -= weights[i];
            if (r < 0)
                return i;
        }
        return weights.Length - 1;
    }
}
