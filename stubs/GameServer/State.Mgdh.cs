// The mahjong tables (MGDH): a machine of a hall keeps its hand in play, the bet count its player chose last, its
// player's auto-play, whether its next hand is one of the grand slam and its record of the guessing game after a win.
// A hand is the player (seat 0) against the server's seat (1): the wall, both hands, melds and discards, the bao tiles,
// who acts next and at which step. Also the jackpot's and the grand slam's odds and pay, and what the debug commands
// set for the next hand.
using System.Collections.Generic;

namespace GameServer
{
    public class MgdhMeld
    {
        public int Type;            // 3 chow, 4 pong, 5 concealed kong, 6 kong (the request and reply codes)
        public List<int> Tiles;
    }

    public enum MgdhStep
    {
        Change,     // dealt; the player may swap tiles before the first draw
        Draw,       // Turn draws (after a kong)
        Discard,    // Turn holds a drawn or claimed tile and discards (or wins, or kongs)
        Claim,      // Turn may claim or win on the other seat's discard, else it draws
        Haidi,      // a draw game where the player is ready: the last-chance pick
        Over,       // won or drawn; the finish credits the win
    }

    public class MgdhHand
    {
        public int BetCount;
        public long Bet;                        // coins taken at the start
        public List<int> Wall = new List<int>();
        public List<int>[] Hands = { new List<int>(), new List<int>() };
        public List<MgdhMeld>[] Melds = { new List<MgdhMeld>(), new List<MgdhMeld>() };
        public List<int>[] Drops = { new List<int>(), new List<int>() };
        public bool[] Ready = new bool[2];
        public List<int> Bao = new List<int>();     // shown bao tiles, one more with each kong
        public List<int> Dark = new List<int>();    // the hidden ones below them, shown when the hand is won
        public int Turn;
        public MgdhStep Step = MgdhStep.Change;
        public int LastDraw = -1;
        public int LastDrop = -1;
        public int RobKong = -1;                // an added kong's tile the other seat may win on
        public int Dondens;                     // seat swaps left
        public List<int> Haidi;                 // the tiles of the last-chance pick
        public long Win;                        // what the player's win pays at the finish (the guessing may change it)
        public bool Won;                        // the player won the hand
        public bool GrandSlam;                  // a hand of the grand slam: no bet taken
        public bool Guessing;                   // the player won and may guess on
    }

    public class MgdhTable
    {
        public MgdhHand Hand;
        public int BetCount;                    // the last hand's bet count (0: none yet)
        public bool AutoPlay;
        public bool GrandSlam;                  // the next hand is one of the grand slam
        public List<MGDHHistoryPK> Guesses = new List<MGDHHistoryPK>();
    }

    public partial class Character
    {
        public string MgdhHall;                 // the mahjong hall whose seat list the player looked at last
    }

    public partial class Settings
    {
        public int MgdhJackpotOdds = 100;       // one player's win in this many is the jackpot
        public int MgdhJackpotRate = 100;       // the jackpot pays the bet times this
        public int MgdhGrandSlamOdds = 30;      // one hand in this many at a bet count of 3 or more starts the grand slam
    }

    public partial class State
    {
        public bool MgdhNextJackpot;            // set by "mgdh jackpot"
        public bool MgdhNextGrandSlam;          // set by "mgdh grandslam"
        public List<int> MgdhDeal;              // set by "mgdh deal": the player's, the server's seat's and the wall's first tiles
        private readonly Dictionary<Machine, MgdhTable> m_mgdhTables = new Dictionary<Machine, MgdhTable>();

        public MgdhTable MgdhTable(Machine m)
        {
            MgdhTable t;
            if (!m_mgdhTables.TryGetValue(m, out t))
            {
                m_mgdhTables[m] = t = new MgdhTable();
            }
            return t;
        }
    }
}
