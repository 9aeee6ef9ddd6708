// Replies for the player's own view: the player info, its game and item records and coin changes of a day (from the
// character's state), the head icon change, the VIP card page, the private-chat push switch, and the bulletin board (new
// counts, titles, texts).
using System;
using System.Collections.Generic;
using System.Reflection;
using SangoGame;

namespace GameServer
{
    public static partial class Replies
    {
        private static void RegisterLobbyView()
        {
            Handlers[MessageTypeID.C_CHAT_PUSH_NOTIFY_REQUEST] = (s, o) =>
            {
                CChatPushRequest r = (CChatPushRequest)o;
                if (!r.getisGroupChat())
                {
                    s.Player.PushNotify = r.getisPushNotify();
                }
            };
            On(MessageTypeID.C_GET_CHARACTER_INFO_REQUEST, (s, o) => CharacterInfo(s, null));
            On(MessageTypeID.C_SEARCH_CHARACTER_GAME_INFO_BY_DATE, (s, o) =>
            {
                CharacterInfoRequest r = (CharacterInfoRequest)o;
                return CharacterInfo(s, s.Player.GameLogs.FindAll(g => g.gameName == r.gameType && State.Day(g.time) == State.Day(r.date)));
            });
            On(MessageTypeID.C_SEARCH_ITEM_TYPE_GAME_RECORD_BY_DATE_REQUEST, (s, o) =>
            {
                string game = Field<string>(o, "gameType");
                long date = Field<long>(o, "date");
                SGetItemTypeGameRecordResponse res = new SGetItemTypeGameRecordResponse();
                res.setErrorCode(OK);
                res.setGameInfoLog(s.Player.ItemGameLogs.FindAll(g => g.gameName == game && State.Day(g.time) == State.Day(date)));
                return res;
            });
            On(MessageTypeID.C_GET_DAILY_EXCHANGE_REQUEST, (s, o) => new DailyExchangeResponse
            {
                errorCode = OK,
                dExchange = s.Player.CoinLog.FindAll(c => State.Day(c.time) == State.Day(((DailyExchangeRequest)o).date)),
            });
            On(MessageTypeID.C_QUERY_CARD_NUMBER_INFO_REQUEST, (s, o) => Make<CardNumberInfoResponse>("errorCode", OK,
                "cardNumberList", new List<CardNumberSetting>(), "month2List", new List<int> { DateTime.Now.Month }));
            On(MessageTypeID.C_BULLETIN_GET_NEW_COUNT_REQUEST, (s, o) =>
            {
                Dictionary<string, string> counts = new Dictionary<string, string>();
                foreach (BulletinTitleInfo b in s.Server.State.BoardTitles().FindAll(b => b.startTime * 1000 > (long)o))
                {
                    string type = b.type.ToString();
                    counts[type] = ((counts.ContainsKey(type) ? int.Parse(counts[type]) : 0) + 1).ToString();
                }
                return new SRedPointUpdateMessage { redPointData = counts };
            });
            On(MessageTypeID.C_BULLETIN_LIST, (s, o) =>
            {
                List<BulletinTitleInfo> titles = s.Server.State.BoardTitles();
                long last = 0;
                titles.ForEach(b => last = Math.Max(last, b.startTime));
                return new BulletinListInfo { errorCode = OK, bulletinList = titles, lastModifyTime = last };
            });
            On(MessageTypeID.C_BULLETIN_CONTENT, (s, o) =>
            {
                BulletinTitleInfo b = s.Server.State.BoardTitles().Find(x => x.bulletinId == (int)o);
                if (b == null)
                {
                    return new BulletinInfo { errorCode = (int)MessageErrorCode.INVALID_PARAM };
                }
                return new BulletinInfo { errorCode = OK, id = b.bulletinId, title = b.title, content = s.Server.Settings.Board[b.bulletinId - 1].Content, startTime = b.startTime, endTime = b.endTime };
            });
            On(MessageTypeID.C_FACE_PHOTO_CHANGE_REQUEST, (s, o) =>
            {
                s.Player.Facephoto = Field<string>(o, "facephoto");
                return Make<SFacePhotoChangeResponse>("errorCode", OK, "resultFacePhoto", s.Player.Facephoto);
            });
            On(MessageTypeID.C_LOBBY_GET_TERMINATED_ACCOUNT_LIST_REQUEST, (s, o) => Make<SGetTerminatedAccountListResponse>("errorCode", OK, "totalPage", 1,
                "terminatedAccountDatas", new List<TerminatedAccountData>()));
        }

        private static CharacterInfoResponse CharacterInfo(Session s, List<GameLogInfo> logs)
        {
            Character c = s.Player;
            long bet = 0, score = 0;
            foreach (GameLogInfo g in c.GameLogs.FindAll(g => State.Day(g.time) == DateTime.Today))
            {
                bet += long.Parse(g.bet);
                score += long.Parse(g.score);
            }
            return new CharacterInfoResponse
            {
                errorCode = OK, name = c.Name, level = 1, facePhoto = c.Facephoto, goldCoin = c.Gold.ToString(), luckyCoin = "0",
                todayBet = bet.ToString(), todayScore = score.ToString(), gameInfoLog = logs ?? new List<GameLogInfo>(),
                facePhotoDomain = s.Server.Settings.Host + ":" + s.Server.Settings.HttpPort, uploadFacePhotoCost = 0,
            };
        }

        /// <summary>A field of a request that has no getter for it.</summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }
    }
}
