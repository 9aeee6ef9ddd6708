// Settings of the baccarat tables: their names, the seconds of the bet time, of each card step and of the result (longer
// than the 9 s the client shows it before it clears the table's chips, so that a bet starts on a cleared table), the
// shoe (decks, cards behind the red cut card), the table's bet limits by area (player, player pair, banker pair, banker,
// tie), its least bet per area and its five chip values.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Settings
    {
        public List<string> BacrTables = new List<string>();
        public int BacrMaxUser = 100;
        public int BacrBetSeconds = 8;
        public int BacrCardSeconds = 4;
        public int BacrScoreSeconds = 10;
        public int BacrDecks = 8;
        public int BacrCutCards = 16;
        public int[] BacrMaxBet = { 200000, 20000, 20000, 200000, 20000 };
        public int BacrMinBet = 100;
        public int[] BacrChips = { 100, 1000, 5000, 10000, 50000 };
    }
}
