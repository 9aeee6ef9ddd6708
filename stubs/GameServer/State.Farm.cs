// The server stand-in's FARM state and settings (its replies: Replies.Farm.cs): the free game a spin started, until
// the apple tree's request says how many of its stages play.
using System.Collections.Generic;

namespace GameServer
{
    public class FarmFreeGame
    {
        public string OrderId;                  // the spin reply's orderId, which the tree's request sends back
        public Machine Machine;
        public long Bet;
        public long Won;                        // the spin's stages' win
        public List<FARMBingoScoreInfo> Stages; // the free stages, of which the request chooses how many play
    }

    public partial class Character
    {
        public FarmFreeGame FarmFree;   // the free game of the last FARM spin, not played yet
    }

    public partial class Settings
    {
        public int FarmOneBet = 100;                // coins of one FARM bet (the client's FarmUI prefab data says the same)
        public int[] FarmFreeStages = { 3, 20 };    // the least and most free stages of the apple-tree free game
    }
}
