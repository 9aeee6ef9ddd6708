// The chat's settings of the server stand-in (settings.json): the public channels.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Settings
    {
        // The public channels, numbered from 1 in this order.
        public List<string> ChatChannels = new List<string>();
    }
}
