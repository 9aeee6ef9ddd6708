// The server stand-in's SGJS state and settings: the bonus round a player is in (stamp, ball or flag, drawn whole at its
// spin, and what it has paid), the next screen a debug command chose, the coins of one bet and the jackpot's pay.
using System.Collections.Generic;

namespace GameServer
{
    public class SgjsRound
    {
        public SGBonusEventType Event;
        public int BetCount;              // the bet count of the spin that started it
        public long Bet;                  // its coins
        public int MachineId;
        public long Won;                  // the whole round's win, the spin's with it (drawn at the spin)
        public long Paid;                 // what its steps have paid so far
        public List<int> Stamps;          // stamp round: the stamps' cells, reel by reel
        public List<int> Rates;           // stamp round: each stamp's rate, the picked one's first until picked
        public List<List<int>> Screens;   // stamp round: the free spins' screens still to play
        public int Multiple;              // stamp round: the picked stamp's multiplier (0 until picked)
        public List<int> Symbols = new List<int>();            // ball round: each pick's symbol in turn
        public List<List<int>> Stages = new List<List<int>>(); // flag round: each stage's flags, the picked one's first until picked
        public int Picks;                 // ball and flag rounds: picks so far
        public long Sum;                  // ball round: its pay so far
    }

    public partial class Settings
    {
        public int SgjsOneBet = 90;   // coins of one SGJS bet: 9 lines of the config table's betCost 10 (newSangoUI prefab data says the same)
        public int SgjsJackpotRate = 500;   // the jackpot pays the bet times this
    }

    public partial class State
    {
        public readonly Dictionary<Character, SgjsRound> SgjsRounds = new Dictionary<Character, SgjsRound>();
        public List<int> SgjsNext;   // the next SGJS screen a debug command chose
    }
}
