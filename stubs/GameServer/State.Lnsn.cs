// The server stand-in's LNSN state and settings: the next screen a debug command chose and whether a dragon comes with
// the next spin, the coins of one bet and the dragon's odds.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Settings
    {
        public int LnsnOneBet = 100;   // coins of one LNSN bet (LnsnUI.ONE_BET_MONEY)
        public int LnsnDragon = 50;    // 1 in this many spins brings a dragon
    }

    public partial class State
    {
        public List<int> LnsnNext;   // the next LNSN screen a debug command chose
        public bool LnsnDragon;      // a dragon comes with the next LNSN spin (lnsn dragon)
    }
}
