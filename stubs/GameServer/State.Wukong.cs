// The server stand-in's WUKONG state and settings (its replies: Replies.Wukong.cs).
using System.Collections.Generic;

namespace GameServer
{
    public partial class Character
    {
        public List<int> WukongDoors;   // "wukong doors": the door types of the next WUKONG bonus (none: drawn)
    }

    public partial class Settings
    {
        public int WukongOneBet = 100;     // coins of one WUKONG bet (the client's WukongUI prefab data says the same)
        public int WukongFreeSpins = 3;    // free spins of each door's free game
    }
}
