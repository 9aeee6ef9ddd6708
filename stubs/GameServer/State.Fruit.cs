// The server stand-in's FRUIT state: each machine's cherries still to come before the free game, one count for each bet
// (1 to 20).
using System.Collections.Generic;

namespace GameServer
{
    public partial class State
    {
        private readonly Dictionary<Machine, int[]> m_fruitCherries = new Dictionary<Machine, int[]>();

        /// <summary>The cherries a machine still needs for the free game, by bet (index 0: bet 1), made full on first use.</summary>
        public int[] FruitCherries(Machine m)
        {
            int[] counts;
            if (!m_fruitCherries.TryGetValue(m, out counts))
            {
                m_fruitCherries[m] = counts = new int[20];
                for (int i = 0; i < counts.Length; i++)
                {
                    counts[i] = Settings.FruitCherries;
                }
            }
            return counts;
        }
    }
}
