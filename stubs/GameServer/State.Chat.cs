// The chat's part of the server stand-in's state: the public channels' latest lines, the player groups, and per
// character the channel it sits in, its friends, blocked players, friend requests and the lines kept while offline.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Character
    {
        public int ChatChannel;
        public List<string> Friends = new List<string>();
        public List<string> Blocked = new List<string>();
        public List<string> FriendRequests = new List<string>();
        public List<ChatMessage> OfflineChat = new List<ChatMessage>();
    }

    public class ChatGroupData
    {
        public int Id;
        public string Name;
        public string Owner;
        public bool IsPublic;
        public string Password = "";
        public long CreateTime;
        public List<string> Members = new List<string>();
        public List<string> Invited = new List<string>();
    }

    public partial class State
    {
        public readonly Dictionary<int, List<ChatMessage>> ChannelLines = new Dictionary<int, List<ChatMessage>>();
        public readonly List<ChatGroupData> ChatGroups = new List<ChatGroupData>();
    }
}
