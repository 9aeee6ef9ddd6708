// The server stand-in's LNSN state and settings: the next screen a debug command chose, and the coins of one bet.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Settings
    {
        public int LnsnOneBet = 100;   // coins of one LNSN bet (LnsnUI.ONE_BET_MONEY)
    }

    public partial class State
    {
        public List<int> LnsnNext;   // the next LNSN screen a debug command chose
    }
}
