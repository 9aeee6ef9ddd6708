// The server stand-in's FRUIT state: each machine's cherries still to come before the free game and bells still to come
// before the bell prize, one count for each bet (1 to 20), and the win a debug command asked the next spin to draw.
using System.Collections.Generic;

namespace GameServer
{
    public partial class State
    {
        private readonly Dictionary<Machine, int[]> m_fruitCherries = new Dictionary<Machine, int[]>();
        private readonly Dictionary<Machine, int[]> m_fruitBells = new Dictionary<Machine, int[]>();
        public string FruitNext;   // "bell", "jackpot", "single" or "full": what the next FRUIT spin draws (fruit debug command)

        /// <summary>The cherries a machine still needs for the free game, by bet (index 0: bet 1), made full on first use.</summary>
        public int[] FruitCherries(Machine m)
        {
            return FruitCounts(m_fruitCherries, m, Settings.FruitCherries);
        }

        /// <summary>The bells a machine still needs for the bell prize, by bet, made full on first use.</summary>
        public int[] FruitBells(Machine m)
        {
            return FruitCounts(m_fruitBells, m, Settings.FruitBells);
        }

        private static int[] FruitCounts(Dictionary<Machine, int[]> all, Machine m, int full)
        {
            int[] counts;
            if (!all.TryGetValue(m, out counts))
            {
                all[m] = counts = new int[20];
                for (int i = 0; i < counts.Length; i++)
                {
                    counts[i] = full;
                }
            }
            return counts;
        }
    }
}
