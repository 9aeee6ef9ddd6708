// The debug-command dispatcher (C_ZONE_DEBUG_COMMAND_REQUEST, a typed line such as "gold add 100000"): its first word
// picks a command of DebugCommands, which gets the session and the line's words and returns the text the screen shows.
// Other parts add their commands to the table from their Register method; an unknown command is refused.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public static partial class Replies
    {
        /// <summary>The debug commands by their first word (lower case).</summary>
        public static readonly Dictionary<string, Func<Session, string[], string>> DebugCommands = new Dictionary<string, Func<Session, string[], string>>();

        private static void RegisterDebugCommand()
        {
            DebugCommands["gold"] = DebugGold;
            DebugCommands["item"] = DebugItem;
            On(MessageTypeID.C_ZONE_DEBUG_COMMAND_REQUEST, (s, o) =>
            {
                string line = (o as string ?? string.Empty).Trim();
                string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                Func<Session, string[], string> command;
                if (words.Length == 0 || !DebugCommands.TryGetValue(words[0].ToLowerInvariant(), out command))
                {
                    return "error: unknown command: " + line;
                }
                return command(s, words);
            });
        }

        /// <summary>gold add N, gold sub N: changes the player's coins (the coin log keeps it as a test command).</summary>
        private static string DebugGold(Session s, string[] w)
        {
            long n;
            if (w.Length < 3 || (w[1] != "add" && w[1] != "sub") || !long.TryParse(w[2], out n) || n <= 0)
            {
                return "error: usage: gold add|sub <coins>";
            }
            if (w[1] == "sub" && n > s.Player.Gold)
            {
                return "error: not enough coins: " + s.Player.Gold;
            }
            s.Player.ChangeGold(w[1] == "add" ? n : -n, w[1] == "add" ? (int)DailyRevExpChangeWayType.ADD_TEST_COMMAND : (int)DailyRevExpChangeWayType.SUB_TEST_COMMAND, s.Server.State.Now());
            SendGold(s);
            return "gold: " + s.Player.Gold;
        }

        /// <summary>item add ID N: gives the player N of the item (a new stack).</summary>
        private static string DebugItem(Session s, string[] w)
        {
            int n;
            if (w.Length < 4 || w[1] != "add" || !int.TryParse(w[3], out n) || n <= 0)
            {
                return "error: usage: item add <itemId> <count>";
            }
            SSimpleItem item = new SSimpleItem { sn = s.Server.State.NewCode(), itemId = w[2], count = n, dynamicValues = new List<object>() };
            s.Player.Items.Add(item);
            SUpdatePlayerItem update = new SUpdatePlayerItem();
            update.setUpdatedItemList(new List<SSimpleItem> { item });
            s.Send(MessageTypeID.S_ZONE_UPDATE_PLAYER_ITEM, update);
            return "item: " + w[2] + " x" + n;
        }

        /// <summary>Tells the client the player's coins (S_ZONE_UPDATE_PLAYER_ATTRIBUTE).</summary>
        public static void SendGold(Session s)
        {
            UpdateAttribute gold = new UpdateAttribute();
            gold.setId(PlayerAttributeType.GOLD_COIN);
            gold.setValue(s.Player.Gold.ToString());
            SUpdatePlayerAttribute update = new SUpdatePlayerAttribute();
            update.setUpdatedAttrList(new List<UpdateAttribute> { gold });
            s.Send(MessageTypeID.S_ZONE_UPDATE_PLAYER_ATTRIBUTE, update);
        }
    }
}
