// The server stand-in's baccarat tables: each keeps its shoe, the round's step and cards, the bets and the results road.
// A table runs its rounds (on a timer thread) while someone sits at it.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Character
    {
        /// <summary>The baccarat table the character sits at (seated once verified), or null.</summary>
        public BacrTable BacrTable;
        public bool BacrVerified;
    }

    public partial class State
    {
        private List<BacrTable> m_bacrTables;
        public bool BacrRunning;

        public List<BacrTable> BacrTables
        {
            get
            {
                if (m_bacrTables == null)
                {
                    m_bacrTables = Settings.BacrTables.ConvertAll(id => new BacrTable { Id = id });
                }
                return m_bacrTables;
            }
        }
    }

    public class BacrTable
    {
        public string Id;
        public int Round;
        public Bacr_DataBase.GamblingStep Step = Bacr_DataBase.GamblingStep.SERVER_IDLE;
        public long StepBegin;
        public long NextStep;
        /// <summary>The shoe as card indexes, the position of the next card, and whether the red cut card came out.</summary>
        public List<int> Shoe = new List<int>();
        public int Next;
        public bool RedOut;
        public List<BacrCard> PlayerCards = new List<BacrCard>();
        public List<BacrCard> BankerCards = new List<BacrCard>();
        public List<BacrCard> PlayerHits = new List<BacrCard>();
        public List<BacrCard> BankerHits = new List<BacrCard>();
        public List<BacrGameResult> Records = new List<BacrGameResult>();
        public Dictionary<Character, int[]> Bets = new Dictionary<Character, int[]>();
        public List<Character> Seated = new List<Character>();

        public string RoundNumber
        {
            get { return Round == 0 ? string.Empty : Id + "-" + Round; }
        }

        public int[] Totals()
        {
            int[] total = new int[5];
            foreach (int[] bet in Bets.Values)
            {
                for (int i = 0; i < 5; i++)
                {
                    total[i] += bet[i];
                }
            }
            return total;
        }
    }
}
