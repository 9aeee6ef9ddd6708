// The chat's replies of the server stand-in: public channels (list, join, latest lines, lines to everyone in the
// channel), private lines (to the listener, or kept until it asks for its offline lines), the player search, friends
// and blocked players, player groups (create, invite, join, leave, kick, their lines to the members), who is in a room,
// and the customer service (the player's lines come back to its pane; no staff answers, so nothing waits offline).
using System.Collections.Generic;
using System.Linq;
using SangoGame;

namespace GameServer
{
    public static partial class Replies
    {
        private const int FirstGroupId = 901;
        private const int LatestLines = 20;
        private const int GroupMaxMember = 50;

        static void RegisterChat()
        {
            On(MessageTypeID.C_CHANNEL_ALL_INFO, (s, o) => new ChatChannelInfoResponse { errorCode = OK, channelInfos = Channels(s.Server) });
            On(MessageTypeID.C_CHANNEL_JOIN, (s, o) => JoinChannel(s, Channels(s.Server).FirstOrDefault(c => c.length < c.maxMember)));
            On(MessageTypeID.C_CHANNEL_CHANGE, (s, o) => JoinChannel(s, Channels(s.Server).Find(c => c.channelID == ((ChatMessage)o).channel)));
            On(MessageTypeID.C_GET_PUBLIC_LATEST_MESSAGES_REQUEST, (s, o) => Make<SGetPublicLatestMessagesResponse>("errorCode", OK,
                "latestMessages", new List<ChatMessage>(Lines(s.Server.State, ((CGetPublicLatestMessagesRequest)o).channelID))));
            Handlers[MessageTypeID.C_CHANNEL_CHAT] = ChannelChat;
            Handlers[MessageTypeID.C_PRIVATE_CHAT] = PrivateChat;
            On(MessageTypeID.C_GET_OFFLINE_MESSAGE_LIST, OfflineLines);
            Handlers[MessageTypeID.C_CHANNEL_OPEN_STATUS] = OpenStatus;
            On(MessageTypeID.C_CHANNEL_PLAYER_LIST, (s, o) => new ChatPlayerListResponse { errorCode = OK, ownerName = "", playerList = s.Server.Sessions()
                .Where(x => x.Player != null && x.Player.ChatChannel == ((ChatMessage)o).channel).Select(x => ChatPlayer(x.Player)).ToList() });
            On(MessageTypeID.C_SEARCH_PLAYER_INFO, SearchPlayer);
            On(MessageTypeID.C_GET_SOCIAL_LIST, (s, o) => new SocialDataListResponse
            {
                errorCode = OK,
                friendList = s.Player.Friends.ConvertAll(n => Social(s.Server, n, s.Player.Name)),
                ignoreList = s.Player.Blocked.ConvertAll(n => Social(s.Server, n, s.Player.Name)),
                admittedList = s.Player.FriendRequests.ConvertAll(n => Social(s.Server, n, s.Player.Name)),
            });
            On(MessageTypeID.C_SOCIAL_CHANGE, ChangeSocial);
            On(MessageTypeID.C_GET_PLAYER_INVITE_MESSAGE, (s, o) => new ChatInviteInfoResponse { errorCode = OK, inviteList = s.Server.State.ChatGroups
                .Where(g => g.Invited.Contains(s.Player.Name))
                .Select(g => new ChatInviteInfo { groupID = g.Id, groupName = g.Name, sendInviteName = g.Owner, password = g.Password }).ToList() });
            On(MessageTypeID.C_GET_PLAYER_GROUP_LIST, (s, o) => new PlayerGroupResponse { errorCode = OK, groupList = s.Server.State.ChatGroups
                .Where(g => g.Members.Contains(s.Player.Name)).Select(GroupInfo).ToList() });
            On(MessageTypeID.C_GET_ALL_GROUP_LIST, (s, o) => new PlayerGroupResponse { errorCode = OK, groupList = s.Server.State.ChatGroups
                .Where(g => g.IsPublic).Select(GroupInfo).ToList() });
            On(MessageTypeID.C_GROUP_PLAYER_LIST, GroupPlayers);
            On(MessageTypeID.C_CREATE_GROUP, CreateGroup);
            On(MessageTypeID.C_INVITE_GROUP, InviteGroup);
            On(MessageTypeID.C_JOIN_GROUP, JoinGroup);
            On(MessageTypeID.C_LEAVE_GROUP, LeaveGroup);
            On(MessageTypeID.C_KICK_MEMBER, KickMember);
            On(MessageTypeID.C_GET_CUSTOMER_SERVICE_OFFLINE_MESSAGE, (s, o) => new CustomerSerivceOfflineMessage());
            Handlers[MessageTypeID.C_SERVICE_SYS_REQUEST] = (s, o) => s.Send(MessageTypeID.S_SERVICE_SYS_RESPONSE,
                Make<ChatServiceResponse>("name", s.Player.Name, "msg", ((ChatServiceRequest)o).getMsg(), "time", s.Server.State.Now()));
        }

        private static int Error(MessageErrorCode code)
        {
            return (int)code;
        }

        /// <summary>The session of the character of that name, when it is logged in.</summary>
        private static Session Online(Server server, string name)
        {
            return server.Sessions().Find(x => x.Player != null && x.Player.Name == name);
        }

        private static Character Named(Server server, string name)
        {
            return server.State.FindCharacter(c => c.Name == name);
        }

        private static List<ChannelInfo> Channels(Server server)
        {
            List<Session> sessions = server.Sessions();
            return server.Settings.ChatChannels.Select((name, i) => new ChannelInfo(name, i + 1)
            {
                length = sessions.Count(x => x.Player != null && x.Player.ChatChannel == i + 1),
            }).ToList();
        }

        private static ChatMessage JoinChannel(Session s, ChannelInfo channel)
        {
            if (channel == null)
            {
                return new ChatMessage { errorCode = Error(MessageErrorCode.CHANNEL_NOT_EXIST) };
            }
            s.Player.ChatChannel = channel.channelID;
            return new ChatMessage { channel = channel.channelID, name = channel.name, errorCode = OK };
        }

        private static List<ChatMessage> Lines(State state, int channel)
        {
            List<ChatMessage> lines;
            if (!state.ChannelLines.TryGetValue(channel, out lines))
            {
                state.ChannelLines[channel] = lines = new List<ChatMessage>();
            }
            return lines;
        }

        /// <summary>A line as the server hands it on: from the session's character, stamped with the time.</summary>
        private static ChatMessage Line(Session s, int channel, string listeners, string words)
        {
            return new ChatMessage { channel = channel, listeners = listeners, words = words, name = s.Player.Name, facephoto = s.Player.Facephoto, nowTime = s.Server.State.Now(), errorCode = OK };
        }

        private static void ChannelChat(Session s, object o)
        {
            ChatMessage m = (ChatMessage)o;
            if (m.channel < FirstGroupId)
            {
                if (s.Player.ChatChannel != m.channel)
                {
                    s.Reply(MessageTypeID.C_CHANNEL_CHAT, new ChatMessage { channel = m.channel, errorCode = Error(MessageErrorCode.CHANNEL_NOT_EXIST) });
                    return;
                }
                ChatMessage line = Line(s, m.channel, null, m.words);
                List<ChatMessage> lines = Lines(s.Server.State, m.channel);
                lines.Add(line);
                if (lines.Count > LatestLines)
                {
                    lines.RemoveAt(0);
                }
                foreach (Session x in s.Server.Sessions().Where(x => x.Player != null && x.Player.ChatChannel == m.channel && !x.Player.Blocked.Contains(s.Player.Name)))
                {
                    x.Send(MessageTypeID.S_CHANNEL_CHAT, line);
                }
                return;
            }
            ChatGroupData group = s.Server.State.ChatGroups.Find(g => g.Id == m.channel);
            if (group == null || !group.Members.Contains(s.Player.Name))
            {
                s.Reply(MessageTypeID.C_CHANNEL_CHAT, new ChatMessage { channel = m.channel, errorCode = Error(MessageErrorCode.CHANNEL_NOT_EXIST) });
                return;
            }
            ChatMessage groupLine = Line(s, group.Id, group.Name, m.words);
            groupLine.groupCreateTime = group.CreateTime;
            foreach (string member in group.Members)
            {
                Deliver(s.Server, member, MessageTypeID.S_CHANNEL_CHAT, groupLine);
            }
        }

        /// <summary>To the character's session, or kept for it until it asks for its offline lines.</summary>
        private static void Deliver(Server server, string name, MessageTypeID id, ChatMessage line)
        {
            Session online = Online(server, name);
            if (online != null)
            {
                online.Send(id, line);
            }
            else
            {
                Named(server, name).OfflineChat.Add(line);
            }
        }

        private static void PrivateChat(Session s, object o)
        {
            ChatMessage m = (ChatMessage)o;
            Character target = Named(s.Server, m.listeners);
            if (target == null || target == s.Player)
            {
                s.Reply(MessageTypeID.C_PRIVATE_CHAT, new ChatMessage { channel = m.channel, listeners = m.listeners,
                    errorCode = Error(target == null ? MessageErrorCode.PLAYER_NOT_FOUND : MessageErrorCode.SOCIAL_TARGET_NOT_SELF) });
                return;
            }
            ChatMessage line = Line(s, PrivateRoomData.CHANNEL, target.Name, m.words);
            if (!target.Blocked.Contains(s.Player.Name))
            {
                Deliver(s.Server, target.Name, MessageTypeID.S_PRIVATE_CHAT, line);
            }
            s.Reply(MessageTypeID.C_PRIVATE_CHAT, line);
        }

        private static object OfflineLines(Session s, object o)
        {
            PlayerChatOfflineListResponse r = new PlayerChatOfflineListResponse { errorCode = OK, offlineList = new List<ChatMessage>(s.Player.OfflineChat) };
            s.Player.OfflineChat.Clear();
            return r;
        }

        /// <summary>The player opened its private talk with the listener: the listener learns when its lines were read.</summary>
        private static void OpenStatus(Session s, object o)
        {
            ChannelStatusMessage m = (ChannelStatusMessage)o;
            Session listener = m.isOpen && m.channelId == PrivateRoomData.CHANNEL ? Online(s.Server, m.listener) : null;
            if (listener != null)
            {
                listener.Send(MessageTypeID.S_CHAT_READ_TIME, new ChatReadTimeInfo { nickName = s.Player.Name, readTime = s.Server.State.Now() });
            }
        }

        private static PlayerChatData ChatPlayer(Character c)
        {
            return new PlayerChatData { name = c.Name, facephoto = c.Facephoto };
        }

        private static object SearchPlayer(Session s, object o)
        {
            Character c = Named(s.Server, ((ChatSearchRequest)o).name);
            if (c == null)
            {
                return new ChatSearchResponse { errorCode = Error(MessageErrorCode.PLAYER_NOT_FOUND) };
            }
            return new ChatSearchResponse { errorCode = OK, name = c.Name, level = 1, vip = 0, goldCoin = c.Gold.ToString(), facePhoto = c.Facephoto };
        }

        /// <summary>The named player as seen from me: whether it is online and whether it has me as a friend too.</summary>
        private static PlayerSocialData Social(Server server, string name, string me)
        {
            Character c = Named(server, name);
            return new PlayerSocialData(name, Online(server, name) != null, c.Friends.Contains(me), c.Facephoto);
        }

        /// <summary>
        /// Friend (0), blocked (1) or request (2), added (operation 0) or removed (1). Adding a friend asks the other
        /// player, who sees the request until it accepts (a request added) or declines it (a request removed).
        /// </summary>
        private static object ChangeSocial(Session s, object o)
        {
            SocialMessage m = (SocialMessage)o;
            Character me = s.Player;
            Character target = Named(s.Server, m.targetName);
            SocialMessage r = new SocialMessage(m.socialType, m.operationType, m.targetName, target == null ? "" : target.Facephoto) { errorCode = OK };
            if (target == null || target == me)
            {
                r.errorCode = Error(MessageErrorCode.SOCIAL_TARGET_NOT_SELF);
                return r;
            }
            bool add = m.operationType == 0;
            switch ((Relations)m.socialType)
            {
                case Relations.Friend:
                    if (add && me.Friends.Contains(target.Name))
                    {
                        r.errorCode = Error(MessageErrorCode.ALREADY_HAVE);
                    }
                    else if (!add && !me.Friends.Remove(target.Name))
                    {
                        r.errorCode = Error(MessageErrorCode.NO_FRIEND);
                    }
                    else if (add)
                    {
                        me.Friends.Add(target.Name);
                        me.FriendRequests.Remove(target.Name);
                        if (!target.Friends.Contains(me.Name) && !target.FriendRequests.Contains(me.Name))
                        {
                            target.FriendRequests.Insert(0, me.Name);
                            Session online = Online(s.Server, target.Name);
                            if (online != null)
                            {
                                online.Send(MessageTypeID.S_SOCIAL_ADMITTED, Social(s.Server, me.Name, target.Name));
                            }
                        }
                    }
                    break;
                case Relations.Black:
                    if (add && me.Blocked.Contains(target.Name))
                    {
                        r.errorCode = Error(MessageErrorCode.IS_IGNORE_CONT_ADD);
                    }
                    else if (!add && !me.Blocked.Remove(target.Name))
                    {
                        r.errorCode = Error(MessageErrorCode.NO_IGNORE);
                    }
                    else if (add)
                    {
                        me.Blocked.Add(target.Name);
                    }
                    break;
                case Relations.Invite:
                    if (!me.FriendRequests.Remove(target.Name))
                    {
                        r.errorCode = Error(MessageErrorCode.NOT_INVITATION);
                    }
                    else if (add && !me.Friends.Contains(target.Name))
                    {
                        me.Friends.Add(target.Name);
                    }
                    break;
                default:
                    r.errorCode = Error(MessageErrorCode.NO_SOCIAL_DATA);
                    break;
            }
            r.isTureFriend = target.Friends.Contains(me.Name);
            r.isTargetOnline = Online(s.Server, target.Name) != null;
            return r;
        }

        private static ChannelInfo GroupInfo(ChatGroupData g)
        {
            return new ChannelInfo
            {
                channelID = g.Id, name = g.Name, isPublic = g.IsPublic, length = g.Members.Count, maxMember = GroupMaxMember,
                password = g.Password, hasPassword = g.Password.Length > 0, ownerName = g.Owner, createTime = g.CreateTime,
            };
        }

        private static GroupMessage GroupReply(ChatGroupData g, MessageErrorCode error)
        {
            GroupMessage r = new GroupMessage { errorCode = Error(error) };
            if (g != null)
            {
                r.channel = g.Id;
                r.groupName = g.Name;
                r.name = g.Owner;
                r.isPublic = g.IsPublic;
                r.password = g.Password;
            }
            return r;
        }

        private static ChatGroupData FindGroup(Session s, object o)
        {
            return s.Server.State.ChatGroups.Find(g => g.Id == ((GroupMessage)o).channel);
        }

        private static object GroupPlayers(Session s, object o)
        {
            ChatGroupData g = FindGroup(s, o);
            if (g == null || !g.Members.Contains(s.Player.Name))
            {
                return new ChatPlayerListResponse { errorCode = Error(MessageErrorCode.CHANNEL_NOT_EXIST) };
            }
            return new ChatPlayerListResponse { errorCode = OK, ownerName = g.Owner, playerList = g.Members.Select(n => ChatPlayer(Named(s.Server, n))).ToList() };
        }

        private static object CreateGroup(Session s, object o)
        {
            GroupMessage m = (GroupMessage)o;
            string name = m.groupName == null ? "" : m.groupName.Trim();
            if (name.Length == 0)
            {
                return GroupReply(null, MessageErrorCode.CHANNEL_NAME_ERROR);
            }
            List<ChatGroupData> groups = s.Server.State.ChatGroups;
            if (groups.Exists(g => g.Name == name))
            {
                return GroupReply(null, MessageErrorCode.CREATE_OWN_CHANNEL_SAME_NAME);
            }
            ChatGroupData group = new ChatGroupData
            {
                Id = groups.Count == 0 ? FirstGroupId : groups.Max(g => g.Id) + 1, Name = name, Owner = s.Player.Name, IsPublic = m.isPublic,
                Password = m.password ?? "", CreateTime = s.Server.State.Now(),
            };
            group.Members.Add(s.Player.Name);
            groups.Add(group);
            return GroupReply(group, MessageErrorCode.SUCCESS);
        }

        private static object InviteGroup(Session s, object o)
        {
            ChatGroupData g = FindGroup(s, o);
            List<string> targets = ((GroupMessage)o).targets ?? new List<string>();
            if (g == null || g.Owner != s.Player.Name)
            {
                return GroupReply(g, g == null ? MessageErrorCode.CHANNEL_NOT_EXIST : MessageErrorCode.NOT_GROUP_OWNER);
            }
            if (targets.Exists(t => Named(s.Server, t) == null))
            {
                return GroupReply(g, MessageErrorCode.INVITE_TARGET_NOT_EXIST);
            }
            if (targets.Exists(t => g.Members.Contains(t)))
            {
                return GroupReply(g, MessageErrorCode.ALREADY_JOIN_GROUP);
            }
            if (g.Members.Count + targets.Count > GroupMaxMember)
            {
                return GroupReply(g, MessageErrorCode.GROUP_MEMBER_OVERFLOW);
            }
            foreach (string t in targets.Where(t => !g.Invited.Contains(t)))
            {
                g.Invited.Add(t);
                Session online = Online(s.Server, t);
                if (online != null)
                {
                    online.Send(MessageTypeID.S_INVITE_INFO, GroupReply(g, MessageErrorCode.SUCCESS));
                }
            }
            return GroupReply(g, MessageErrorCode.SUCCESS);
        }

        private static object JoinGroup(Session s, object o)
        {
            GroupMessage m = (GroupMessage)o;
            ChatGroupData g = FindGroup(s, o);
            string me = s.Player.Name;
            if (g == null)
            {
                return GroupReply(null, MessageErrorCode.CHANNEL_NOT_EXIST);
            }
            if (g.Members.Contains(me))
            {
                return GroupReply(g, MessageErrorCode.ALREADY_JOIN_GROUP);
            }
            if (m.isInvite ? !g.Invited.Contains(me) : !g.IsPublic)
            {
                return GroupReply(g, MessageErrorCode.NOT_INVITATION);
            }
            if (!m.isInvite && g.Password != (m.password ?? ""))
            {
                return GroupReply(g, MessageErrorCode.CHANNEL_PASSWORD_ERROR);
            }
            if (g.Members.Count >= GroupMaxMember)
            {
                return GroupReply(g, MessageErrorCode.GROUP_MEMBER_OVERFLOW);
            }
            g.Invited.Remove(me);
            g.Members.Add(me);
            return GroupReply(g, MessageErrorCode.SUCCESS);
        }

        /// <summary>Leaving declines an invitation; the owner leaving closes the group for every member.</summary>
        private static object LeaveGroup(Session s, object o)
        {
            ChatGroupData g = FindGroup(s, o);
            string me = s.Player.Name;
            if (g == null)
            {
                return GroupReply(null, MessageErrorCode.CHANNEL_NOT_EXIST);
            }
            if (g.Invited.Remove(me) || g.Members.Remove(me) && g.Owner != me)
            {
                return GroupReply(g, MessageErrorCode.SUCCESS);
            }
            if (g.Owner != me)
            {
                return GroupReply(g, MessageErrorCode.NOT_INVITATION);
            }
            s.Server.State.ChatGroups.Remove(g);
            foreach (Session member in g.Members.Select(n => Online(s.Server, n)).Where(x => x != null))
            {
                member.Send(MessageTypeID.S_GROUP_CLOSE_NOTIFY, GroupReply(g, MessageErrorCode.SUCCESS));
            }
            return GroupReply(g, MessageErrorCode.SUCCESS);
        }

        private static object KickMember(Session s, object o)
        {
            ChatGroupData g = FindGroup(s, o);
            List<string> targets = ((GroupMessage)o).targets ?? new List<string>();
            if (g == null || g.Owner != s.Player.Name)
            {
                return GroupReply(g, g == null ? MessageErrorCode.CHANNEL_NOT_EXIST : MessageErrorCode.NOT_GROUP_OWNER);
            }
            if (targets.Contains(g.Owner) || !targets.All(g.Members.Contains))
            {
                return GroupReply(g, MessageErrorCode.INVITE_TARGET_NOT_EXIST);
            }
            foreach (string t in targets)
            {
                g.Members.Remove(t);
                Session online = Online(s.Server, t);
                if (online != null)
                {
                    online.Send(MessageTypeID.S_KICK_LEAVE_GROUP, GroupReply(g, MessageErrorCode.SUCCESS));
                }
            }
            return GroupReply(g, MessageErrorCode.SUCCESS);
        }
    }
}
