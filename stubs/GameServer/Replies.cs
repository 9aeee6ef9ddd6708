// The server stand-in's replies, by request MessageTypeID: the login and lobby path (account login, heartbeat,
// character list, create and login, zone login, the nine lobby-data steps, what the lobby asks on opening, the forced bulletin).
// Each feature or game answers in a part of its own (Replies.<Part>.cs) with a static Register<Part>() that this calls.
using System;
using System.Collections.Generic;
using System.Reflection;
using SangoGame;

namespace GameServer
{
    public static partial class Replies
    {
        public static readonly Dictionary<MessageTypeID, Action<Session, object>> Handlers = new Dictionary<MessageTypeID, Action<Session, object>>();
        private const int OK = (int)MessageErrorCode.SUCCESS;

        static Replies()
        {
            On(MessageTypeID.C_ACCOUNT_LOGIN_REQUEST, AccountLogin);
            On(MessageTypeID.C_PERIOD_SYNC_REQUEST, (s, o) => s.Server.State.Now());
            On(MessageTypeID.C_ACCOUNT_CHARACTER_LIST_REQUEST, (s, o) => Make<SAccountCharacterListResponse>(
                "characters", s.Account.Characters.ConvertAll(c => new CharacterSampleInfo { serialNum = s.Account.Characters.IndexOf(c), guid = c.Guid, name = c.Name, level = c.Level, gold = c.Gold.ToString(), facephoto = c.Facephoto, guidString = c.Guid.ToString() }),
                "lastLockPlayerGUID", s.Account.LastLock, "deviceToken", "", "bankPassword", s.Account.BankPassword != null, "hasFirstRewardPlayer", Rewards.Deposited(s)));
            Handlers[MessageTypeID.C_ACCOUNT_CHARACTER_CREATE_REQUEST] = CreateCharacter;
            On(MessageTypeID.C_UPDATE_LOCK_PLAYER_AND_DEVICE_TOKEN_REQUEST, LockPlayer);
            On(MessageTypeID.C_ACCOUNT_CHARACTER_LOGIN_REQUEST, CharacterLogin);
            Handlers[MessageTypeID.C_PLAYER_LOGIN_ZONE_REQUEST] = ZoneLogin;
            On(MessageTypeID.C_LOBBY_HALLTYPELIST_REQUEST, (s, o) => Make<SLobbyHallListResponse>("errorCode", OK,
                "dataList", s.Server.Settings.Games.ConvertAll(g => Make<SHallTypeData>("gameType", g, "open", true, "icon", 2))));
            On(MessageTypeID.C_ZONE_GET_ITEM_LIST_REQUEST, (s, o) => Make<SZoneGetItemListResult>("errorCode", OK, "itemList", s.Player.Items));
            On(MessageTypeID.C_PLAYER_CHECK_OFFLINEKEEPDATA_REQUEST, (s, o) => Make<SPlayerCheckOfflineKeepDataResponse>("errorCode", OK, "data", s.Player.Kept));
            On(MessageTypeID.C_ITEM_GET_ACCOUNT_ITEM_LIST_REQUEST, (s, o) => Make<SGetAccountItemListResponse>("errorCode", OK, "accountItemBox", s.Account.Items));
            On(MessageTypeID.C_OFFLINE_SPIN_RESULT_GET_REQUEST, (s, o) => new SOfflineSpinResultGetResult());
            On(MessageTypeID.C_CHAT_PUSH_NOTIFY_STATUS_REQUEST, (s, o) => Make<SPrivateChatPushStatusResponse>("errorCode", OK, "isPushNotify", s.Player.PushNotify));
            On(MessageTypeID.C_ZONE_GET_LOTTERY_PLAYER, (s, o) => new SLotteryPlayerDetailsResponse { errorCode = OK });
            On(MessageTypeID.C_FORCIBLY_LIST, (s, o) => Make<ForciblyBulletinContainer>("list",
                s.Server.Settings.Bulletins.ConvertAll(b => Make<ForciblyBulletinInfo>("content", b, "startTime", s.Server.State.Now()))));
            // The shared seat part first, so that a game's part can hand the requests it shares on to it.
            foreach (MethodInfo part in System.Linq.Enumerable.OrderBy(typeof(Replies).GetMethods(BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public), m => m.Name != "RegisterSeats"))
            {
                if (part.Name.StartsWith("Register") && part.GetParameters().Length == 0)
                {
                    part.Invoke(null, null);
                }
            }
        }

        private static void On(MessageTypeID request, Func<Session, object, object> reply)
        {
            Handlers[request] = (s, o) => s.Reply(request, reply(s, o));
        }

        /// <summary>A message with the named fields (private ones too) set.</summary>
        public static T Make<T>(params object[] fields) where T : new()
        {
            T msg = new T();
            for (int i = 0; i < fields.Length; i += 2)
            {
                typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(msg, fields[i + 1]);
            }
            return msg;
        }

        private static bool Same(GUID a, GUID b)
        {
            return a != null && b != null && a.firstId == b.firstId && a.secId == b.secId && a.lastId == b.lastId;
        }

        private static object AccountLogin(Session s, object o)
        {
            CAccountLoginRequest r = (CAccountLoginRequest)o;
            State state = s.Server.State;
            Account a = !string.IsNullOrEmpty(r.code) ? state.Accounts.Find(x => x.Code == r.code)
                : state.Accounts.Find(x => !string.IsNullOrEmpty(r.reconnectToken) && x.Token == r.reconnectToken);
            if (a == null)
            {
                return Make<SAccountLoginTokenInfo>("errorCode", 0);
            }
            s.Account = a;
            a.Token = state.NewCode();
            return Make<SAccountLoginTokenInfo>("errorCode", (int)NotificationCodeType.NCT_SUCCESS, "randomToken", a.Token, "expirePeriod", 86400000L,
                "timeZoneOffset", (long)TimeZoneInfo.Local.GetUtcOffset(DateTime.Now).TotalMilliseconds,
                "facePhotoDomain", s.Server.Settings.Host + ":" + s.Server.Settings.HttpPort, "uploadFacePhotoCost", 0);
        }

        private static void CreateCharacter(Session s, object o)
        {
            CAccountCharacterCreateRequest r = (CAccountCharacterCreateRequest)o;
            State state = s.Server.State;
            if (state.FindCharacter(c => c.Name == r.name) != null)
            {
                s.Send(MessageTypeID.S_ACCOUNT_MESSAGE, Make<SAccountMessageData>("errorCode", (int)MessageErrorCode.ACCOUNT_CHARACTER_NAME_USED));
                return;
            }
            s.Reply(MessageTypeID.C_ACCOUNT_CHARACTER_CREATE_REQUEST, state.AddCharacter(s.Account, r.name, r.gender, r.facephoto).Guid);
        }

        private static object LockPlayer(Session s, object o)
        {
            CUpdateLastLockPlayerAndDeviceTokenRequest r = (CUpdateLastLockPlayerAndDeviceTokenRequest)o;
            s.Account.LastLock = r.getCurrentLockPlayerGUID();
            return Make<SUpdateLastLockPlayerAndDeviceTokenResponse>("errorCode", OK, "lastLockPlayerGUID", s.Account.LastLock, "deviceToken", r.getDeviceToken());
        }

        private static object CharacterLogin(Session s, object o)
        {
            CAccountCharacterLoginRequest r = (CAccountCharacterLoginRequest)o;
            Character c = s.Account == null ? null : s.Account.Characters.Find(x => Same(x.Guid, r.playerGuid));
            if (c == null)
            {
                return null;
            }
            c.VerifyCode = s.Server.State.NewCode();
            return Make<SAccountCharacterLoginResponse>("verifyCode", c.VerifyCode, "sPlayer", Player(c));
        }

        private static void ZoneLogin(Session s, object o)
        {
            CPlayerLoginZoneRequest r = (CPlayerLoginZoneRequest)o;
            Character c = s.Server.State.FindCharacter(x => Same(x.Guid, r.getUserId()) && x.VerifyCode == r.getVerifyCode());
            if (c == null)
            {
                s.Reply(MessageTypeID.C_PLAYER_LOGIN_ZONE_REQUEST, Make<SPlayerLoginZoneResult>("result", (int)MessageErrorCode.LOGIN_ZONE_VERIFY_INFO_ERROR));
                return;
            }
            s.Account = c.Account;
            s.Player = c;
            s.Reply(MessageTypeID.C_PLAYER_LOGIN_ZONE_REQUEST, Make<SPlayerLoginZoneResult>("result", OK, "serverTime", s.Server.State.Now(), "player", Player(c)));
            s.Send(MessageTypeID.S_PERIOD_SYNC_INFO, 30000);
        }

        public static SSimplePlayer Player(Character c)
        {
            SSimplePlayer p = Make<SSimplePlayer>("exp", "0", "expCurrentLevel", "0", "expToNextLevel", "100", "cashConsumptionRecord", "0",
                "cashConsumption", "0", "goldConsumptionRecord", "0", "goldConsumption", "0", "dailyLotteryConsumption", "0", "inviteCode", "");
            p.setGuid(c.Guid);
            p.setStrGuid(c.Guid.ToString());
            p.setAccountId(new GUID { firstId = c.Account.Id });
            p.setName(c.Name);
            p.setGender(c.Gender);
            p.setLevel(c.Level);
            p.setFacephoto(c.Facephoto);
            p.setGoldCoin(c.Gold.ToString());
            p.setTrialCoin(c.Account.Trial ? c.Gold.ToString() : "0");
            p.setLuckyCoin("0");
            p.setCrystal(c.Crystal);
            p.setZoneId("gamelobby");
            p.setTrialAccount(c.Account.Trial);
            p.isVerifiedMember = c.Account.Verified;
            p.setItemFields(new List<ItemField>());
            Rewards.FillPlayer(c, p);
            return p;
        }
    }
}
