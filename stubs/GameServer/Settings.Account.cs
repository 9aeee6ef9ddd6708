// Settings of the account path: the marquee entries the server holds and sends to a player whose lobby is up
// (settings.json "Marquees", each with the fields of the game's MarqueeTextContainer).
using System.Collections.Generic;

namespace GameServer
{
    public partial class Settings
    {
        public List<MarqueeSetting> Marquees = new List<MarqueeSetting>();

        public class MarqueeSetting
        {
            public string Name;
            public int GameId;
            public int Type;
            public int MedalId;
            public int Combo;
        }
    }
}
