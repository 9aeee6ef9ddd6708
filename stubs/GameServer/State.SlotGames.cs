// State the slot games that play through SlotMenu share: the bonus round and the big win a character asked its next spin
// to start, and how often a spin is a big win.
namespace GameServer
{
    public partial class Character
    {
        public string NextBonus;   // set by "bonus" (the kind asked for, "" for any); the spin that starts it clears it
        public int NextBigWin;     // set by "bigwin" (the multiple of the bet asked for); the next spin clears it
    }

    public partial class Settings
    {
        public int BigWinOdds = 500;   // one spin in this many is a big win (Replies.SlotGames.cs)
    }
}
