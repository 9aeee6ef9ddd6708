// Settings of the player's own view: the bulletin board.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Settings
    {
        /// <summary>The bulletin board: Type is MainStageUI.Notifytype (2 event, 3 system).</summary>
        public List<BoardSetting> Board = new List<BoardSetting>();

        public class BoardSetting
        {
            public string Title;
            public string Content;
            public int Type = 2;
            public long AgeSeconds;
        }
    }
}
