// The server stand-in's SGJS state and settings: the bonus round a player is in (stamp, ball or flag), the next screen
// a debug command chose, and the coins of one bet.
using System.Collections.Generic;

namespace GameServer
{
    public class SgjsRound
    {
        public SGBonusEventType Event;
        public int BetCount;              // the bet count of the spin that started it
        public List<int> Stamps;          // stamp round: the stamps' cells, reel by reel
        public int Multiple;              // stamp round: the picked stamp's multiplier (0 until picked)
        public int FreeSpins;             // stamp round: free spins left
        public int Picks;                 // ball and flag rounds: picks so far
        public long Sum;                  // ball round: its pay so far
    }

    public partial class Settings
    {
        public int SgjsOneBet = 90;   // coins of one SGJS bet: 9 lines of the config table's betCost 10 (newSangoUI prefab data says the same)
    }

    public partial class State
    {
        public readonly Dictionary<Character, SgjsRound> SgjsRounds = new Dictionary<Character, SgjsRound>();
        public List<int> SgjsNext;   // the next SGJS screen a debug command chose
    }
}
