// The server stand-in's PACHISLOT state: each machine's scene (PACHISLOTDisplayData), the bonus it has flagged or
// plays (a regular bonus RB or a big bonus BB and its games), its last spin (order, result, free replay, the bingo
// keys of a bet-way game) and its bonus history (bonuses a day, the latest bonuses with the spins before each).
using System.Collections.Generic;

namespace GameServer
{
    public class PachislotMachine
    {
        public int Scene = PACHISLOTDisplayData.SCENE_NORMAL;
        public int Flag;                 // the bonus flagged in the lock scene: PACHISLOTRBHistory.TYPE_BIG_BONUS or TYPE_REGULAR_BONUS, else 0
        public string FlagKey;           // the bonus line that ends the lock scene ("1x3", "2x3" or "3x3")
        public PachislotBonus Bonus;     // the bonus being played (its games left), null outside one
        public string Order = "";        // the order of the last spin, which the screen verify names
        public bool Replay;              // the last spin was a replay: the next one costs nothing
        public long Bet;                 // the last spin's bet and win, its round closed once its screen is verified
        public long Win;
        public Character Winner;         // who it is paid to (null once closed)
        public long BetTaken;            // the bet of a bet-way game, taken when it asks its bingo keys
        public string SuccessKey;        // the bingo keys drawn for the coming bet-way game
        public string FailKey;
        public readonly Dictionary<long, Dictionary<int, int>> Totals = new Dictionary<long, Dictionary<int, int>>();  // by day (yyyyMMdd)
        public readonly List<PACHISLOTRBRound> Latest = new List<PACHISLOTRBRound>();                                    // newest first
    }

    public class PachislotBonus
    {
        public int Type;                 // PACHISLOTRBHistory.TYPE_BIG_BONUS or TYPE_REGULAR_BONUS
        public int Kind;                 // the big bonus chosen at the pick (0, 1, 2: the seven, girl, grandpa scenes)
        public int Played;
        public int Left;
        public int BetWay;               // the stop order of the coming game (1 left first, 2 right first), 0 none
        public int TotalGain;
    }

    public partial class Character
    {
        public int PachislotForce;       // debug: the next flag of this player's PACHISLOT machine (a TYPE_*), 0 by chance
    }

    public partial class Settings
    {
        public int PachislotBet = 3;         // coins of one PACHISLOT spin (the client's bet count and its three bet lights)
        public int PachislotRbGames = 8;     // games of a regular bonus
        public int PachislotBbGames = 20;    // games of a big bonus
    }

    public partial class State
    {
        private readonly Dictionary<Machine, PachislotMachine> m_pachislot = new Dictionary<Machine, PachislotMachine>();

        /// <summary>A PACHISLOT machine's own state, made on first use.</summary>
        public PachislotMachine Pachislot(Machine m)
        {
            PachislotMachine p;
            if (!m_pachislot.TryGetValue(m, out p))
            {
                m_pachislot[m] = p = new PachislotMachine();
            }
            return p;
        }
    }
}
