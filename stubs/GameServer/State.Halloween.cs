// The server stand-in's HALLOWEEN state and settings: the coins of one bet, the jackpot's odds and pay, each machine's
// double lights by bet level, and the next screen a debug command chose.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Settings
    {
        public int HalloweenOneBet = 80;   // coins of one HALLOWEEN bet, 10 on each of the 8 lines (the client's newHalloweenUI prefab data says the same)
        public int HalloweenJackpotOdds = 2000;   // one spin in this many draws the jackpot's screen
        public int HalloweenJackpotRate = 200;    // the jackpot pays the bet times this
    }

    public partial class State
    {
        public readonly Dictionary<Machine, List<List<Slot3X3HalloweenLightStat>>> HalloweenLights = new Dictionary<Machine, List<List<Slot3X3HalloweenLightStat>>>();
        public List<int> HalloweenNext;   // the next HALLOWEEN screen a debug command chose
    }
}
