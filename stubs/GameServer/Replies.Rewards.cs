// The server stand-in's reward part: rank lists, daily login reward, daily roulette, daily missions and month check-ins,
// invite codes and downline, red envelopes. What each character claimed is kept in State.Rewards.cs; Rewards.Bet and
// Rewards.Pay are how every game's round takes its bet and pays its win, so that it counts in the coin log, the game
// records, the rank lists' wins and the daily missions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using SangoGame;
using UI.DailyReward;

namespace GameServer
{
    public static partial class Replies
    {
        static void RegisterRewards()
        {
            On(MessageTypeID.C_GET_RANKING_TABLE_DATA_REQUEST, Rewards.Ranking);
            On(MessageTypeID.C_RANK_CHECK_HAS_ACTIVITY, (s, o) => Rewards.ActivityOpen(s.Server));
            On(MessageTypeID.C_CONTINUE_REWARD, Rewards.LoginReward);
            On(MessageTypeID.C_GET_CONTINUE_REWARD, Rewards.ClaimLoginReward);
            On(MessageTypeID.C_REWARD_DAILY_ROULETTE_REQUEST, Rewards.Roulette);
            On(MessageTypeID.C_GET_MONTH_DAILY_MISSION_REQUEST, (s, o) => Rewards.MonthMissions(s));
            On(MessageTypeID.C_GET_DAILY_MISSION_REWARD_REQUEST, Rewards.ClaimMission);
            On(MessageTypeID.C_RESET_MISSION_REQUEST, Rewards.ResetMissions);
            On(MessageTypeID.C_LOBBY_GET_INVITE_CODE_REQUEST, Rewards.OwnInviteCodes);
            On(MessageTypeID.C_INVITE_CODE_GET_DISTRIBUTOR_INVITE_CODE_REQUEST, Rewards.DistributorInviteCodes);
            On(MessageTypeID.C_INVITE_CODE_GET_SUB_DISTRIBUTOR_INFO_REQUEST, Rewards.SubDistributors);
            On(MessageTypeID.C_INVITE_CODE_GET_DOWNLINE_COMM_REQUEST, Rewards.DownlineComm);
            On(MessageTypeID.C_INVITE_CODE_MODIFY_DISTRIBUTOR_COMM_SETTING_REQUEST, Rewards.ModifySubDistributor);
            On(MessageTypeID.C_OFFICIALDRAW_REQUEST, Rewards.GrabRedEnvelope);

            // A character made with an invite code joins the code owner's downline; a character logging in gets its distributor
            // settings; the first one in the zone starts the red envelopes' timer.
            Action<Session, object> create = Handlers[MessageTypeID.C_ACCOUNT_CHARACTER_CREATE_REQUEST];
            Handlers[MessageTypeID.C_ACCOUNT_CHARACTER_CREATE_REQUEST] = (s, o) => Rewards.CreateWithInviteCode(s, (CAccountCharacterCreateRequest)o, () => create(s, o));
            Action<Session, object> login = Handlers[MessageTypeID.C_ACCOUNT_CHARACTER_LOGIN_REQUEST];
            Handlers[MessageTypeID.C_ACCOUNT_CHARACTER_LOGIN_REQUEST] = (s, o) =>
            {
                Rewards.ApplyDistributors(s.Server);
                login(s, o);
            };
            Action<Session, object> zone = Handlers[MessageTypeID.C_PLAYER_LOGIN_ZONE_REQUEST];
            Handlers[MessageTypeID.C_PLAYER_LOGIN_ZONE_REQUEST] = (s, o) =>
            {
                zone(s, o);
                Rewards.StartRedEnvelopes(s.Server);
            };
        }
    }

    public static class Rewards
    {
        private const int OK = (int)MessageErrorCode.SUCCESS;
        private static readonly Dictionary<Server, Timer> s_timers = new Dictionary<Server, Timer>();

        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
        }

        private static IEnumerable<Session> SessionsOf(Server server, Character c)
        {
            return server.Sessions().Where(x => x.Player == c);
        }

        /// <summary>Adds coins to a character and tells its sessions the new balance.</summary>
        public static void AddGold(Server server, Character c, long coins)
        {
            c.Gold += coins;
            UpdateAttribute money = new UpdateAttribute();
            money.setId((int)ePlayerAttributeId.Money);
            money.setValue(c.Gold.ToString());
            foreach (Session s in SessionsOf(server, c))
            {
                Send(s, MessageTypeID.S_ZONE_UPDATE_PLAYER_ATTRIBUTE, Replies.Make<SUpdatePlayerAttribute>("updatedAttrList", new List<UpdateAttribute> { money }));
            }
        }

        /// <summary>
        /// What a game's round counts (Pay calls it): the win for the rank lists and a round and its win for the daily
        /// missions of that game.
        /// </summary>
        private static void Play(Server server, Character c, string game, long win)
        {
            c.Wins += win;
            Count(server, c, "SPIN", game, 1);
            Count(server, c, "WIN", game, win);
        }

        /// <summary>The one way every game takes a round's bet: off the coins, into the coin log.</summary>
        public static void Bet(Server server, Character c, long bet)
        {
            c.ChangeGold(-bet, (int)DailyRevExpChangeWayType.SUB_BET, server.State.Now());
        }

        /// <summary>
        /// The one way every game pays a round whose bet Bet took: the win onto the coins and into the coin log, the round
        /// (its bet and its whole win) into the game records, the round and its win for the rank lists and the missions.
        /// A round that pays in steps (a free game or a pick after the spin) pays each later step with PayMore and closes with
        /// Pay once, naming the whole win and paying what is left.
        /// </summary>
        public static void Pay(Server server, Character c, string game, int machineId, long bet, long win, long paidBefore = 0)
        {
            PayMore(server, c, win - paidBefore);
            c.LogGame(game, machineId, bet, win, server.State.Now());
            Play(server, c, game, win);
        }

        /// <summary>A step of a round's win paid before the round closes (see Pay).</summary>
        public static void PayMore(Server server, Character c, long win)
        {
            if (win > 0)
            {
                c.ChangeGold(win, (int)DailyRevExpChangeWayType.ADD_SCORE, server.State.Now());
            }
        }

        #region rank lists

        private static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        internal static bool ActivityOpen(Server server)
        {
            Settings.RankActivitySetting a = server.Settings.RankActivity;
            return a != null && DateTime.Now < server.State.Started.AddDays(a.Days);
        }

        /// <summary>The general tables rank the characters by coins and by wins; the activity table by wins.</summary>
        internal static object Ranking(Session s, object o)
        {
            string rankId = Field<string>(o, "rankId");
            int status = Field<int>(o, "rankStatus");
            List<RankTableInfo> infos = new List<RankTableInfo>();
            if (status == 0)
            {
                infos.Add(Replies.Make<RankTableInfo>("rankId", ((int)RankTableType.TOP_RICHMAN_TABLE).ToString(), "rankName", "Coins", "showActivityIcon", false));
                infos.Add(Replies.Make<RankTableInfo>("rankId", ((int)RankTableType.TOP_WIN_SCORE_TABLE).ToString(), "rankName", "Wins", "showActivityIcon", false));
            }
            else if (ActivityOpen(s.Server))
            {
                infos.Add(Replies.Make<RankTableInfo>("rankId", "A1", "rankName", s.Server.Settings.RankActivity.Name, "showActivityIcon", true));
            }
            if (infos.Count == 0)
            {
                return Replies.Make<RankingResponse>("errorCode", (int)MessageErrorCode.RANK_NO_RANK_DATA, "rankTableInfos", infos);
            }
            RankTableInfo table = infos.Find(x => x.getRankId() == rankId) ?? infos[0];
            bool coins = table.getRankId() == ((int)RankTableType.TOP_RICHMAN_TABLE).ToString();
            List<Character> ranked = s.Server.State.Characters().OrderByDescending(c => coins ? c.Gold : c.Wins).ThenBy(c => c.Name).ToList();
            List<List<string>> rows = new List<List<string>>();
            string now = (Now() / 1000).ToString();
            for (int i = 0; i < ranked.Count; i++)
            {
                string value = (coins ? ranked[i].Gold : ranked[i].Wins).ToString();
                rows.Add(status == 0 ? new List<string> { (i + 1).ToString(), ranked[i].Name, value, "", now } : new List<string> { (i + 1).ToString(), ranked[i].Name, value });
            }
            RankTableData data;
            if (status == 0)
            {
                data = Replies.Make<RankTableData>("rankId", table.getRankId(), "activityName", "", "rankDescPhotoName", "",
                    "tableFieldName", new List<string> { "Rank", "Name", coins ? "Coins" : "Wins", "", "Updated" }, "rankData", rows);
            }
            else
            {
                int mine = ranked.IndexOf(s.Player);
                RankBestData best = Replies.Make<RankBestData>("playerName", s.Player.Name,
                    "bestRankDataColumns", new List<string> { "Your rank", "", "Wins: ", "", "" },
                    "bestRankData", new List<string> { (mine + 1).ToString(), "", s.Player.Wins.ToString(), "", "" });
                long start = new DateTimeOffset(s.Server.State.Started).ToUnixTimeSeconds();
                data = Replies.Make<RankTableData>("rankId", table.getRankId(), "activityName", table.getRankName(), "rankDescPhotoName", "",
                    "startTime", start, "endTime", start + s.Server.Settings.RankActivity.Days * 86400L,
                    "tableFieldName", new List<string> { "Rank", "Name", "Wins" }, "rankData", rows, "bestData", best);
            }
            return Replies.Make<RankingResponse>("errorCode", OK, "rankTableData", data, "rankTableInfos", infos);
        }

        #endregion

        #region daily login reward

        /// <summary>Whether the account is a purchase member (a deposit paid, or named in the settings' Depositors).</summary>
        public static bool Deposited(Session s)
        {
            return s.Account.Deposited || s.Server.Settings.Depositors.Contains(s.Account.Name);
        }

        /// <summary>
        /// Counts today's login once: the next day of a five-day run follows yesterday's login, a missed day or a
        /// finished run starts a new one. Pending days are those reached and not yet claimed.
        /// </summary>
        internal static object LoginReward(Session s, object o)
        {
            Character c = s.Player;
            DateTime today = s.Server.State.Today;
            if (c.LoginDay != today)
            {
                if (c.LoginDay != today.AddDays(-1) || c.LoginClaimed >= 5)
                {
                    c.LoginDays = 0;
                    c.LoginClaimed = 0;
                }
                c.LoginDays = Math.Min(5, c.LoginDays + 1);
                c.LoginDay = today;
            }
            return new ContinuiusRewardInfo
            {
                purchaseReward = c.LoginDays - c.LoginClaimed, purchaseRewardIsReceive = c.LoginClaimed,
                verifyReward = c.LoginDays - c.LoginClaimed, verifyRewardIsReceive = c.LoginClaimed,
            };
        }

        /// <summary>
        /// Claims the next day of the run, once a day: 1 when granted (days one to four pay the coins of the game's own
        /// ContinuousLoginRewardBin table, day five the ADVANCED_BET_KEY item), 0 when not due (a second claim today).
        /// </summary>
        internal static object ClaimLoginReward(Session s, object o)
        {
            Character c = s.Player;
            int day = Convert.ToInt32(o);
            if (c.LoginClaimDay == s.Server.State.Today || c.LoginClaimed >= c.LoginDays || day != c.LoginClaimed + 1)
            {
                return 0;
            }
            c.LoginClaimed++;
            c.LoginClaimDay = s.Server.State.Today;
            if (day == 5)
            {
                c.Items.Add(new SSimpleItem { sn = s.Server.State.NewCode(), itemId = "ADVANCED_BET_KEY", count = 1, dynamicValues = new List<object>() });
            }
            else
            {
                AddGold(s.Server, c, new DailyReward_AMFConfig().goldCoins[DailyReward_AMFConfig.RewardType.purchaseMemberReward][day - 1]);
            }
            return 1;
        }

        #endregion

        #region daily roulette

        /// <summary>
        /// Type 0 asks whether a spin is due (the server picks the slot then, with its seeded random source), type 1
        /// spins the offered order, type 2 claims it and adds the slot's coins; spin and claim answer 1 when done.
        /// </summary>
        internal static object Roulette(Session s, object o)
        {
            CRewardDailyRouletteRequest r = (CRewardDailyRouletteRequest)o;
            Character c = s.Player;
            List<Settings.RouletteSlot> slots = s.Server.Settings.Roulette;
            if (slots.Count == 0)
            {
                return Replies.Make<SRewardDailyRouletteResponse>("errorCode", OK);
            }
            if (c.RouletteDay != s.Server.State.Today)
            {
                c.RouletteDay = s.Server.State.Today;
                c.RouletteOrder = s.Server.State.NewCode();
                c.RouletteSlot = s.Server.State.Random.Next(slots.Count);
                c.RouletteStep = RouletteStep.Offered;
            }
            int error = OK;
            if (r.getType() == 1 || r.getType() == 2)
            {
                RouletteStep from = r.getType() == 1 ? RouletteStep.Offered : RouletteStep.Spun;
                if (r.getOrderID() != c.RouletteOrder || c.RouletteStep != from)
                {
                    error = (int)MessageErrorCode.NULL;
                }
                else
                {
                    c.RouletteStep = from + 1;
                    if (c.RouletteStep == RouletteStep.Claimed)
                    {
                        AddGold(s.Server, c, slots[c.RouletteSlot].Gold);
                        Count(s.Server, c, "ROULETTE", "", 1);
                    }
                }
            }
            return Replies.Make<SRewardDailyRouletteResponse>("errorCode", error, "isCanSpin", c.RouletteStep == RouletteStep.Offered,
                "isCanGetReward", c.RouletteStep == RouletteStep.Spun, "roulette", slots.ConvertAll(x => x.Text),
                "bingoIDX", c.RouletteSlot, "rewardLevel", slots[c.RouletteSlot].Level, "orderID", c.RouletteOrder);
        }

        #endregion

        #region daily missions and month check-ins

        /// <summary>A new day brings three missions of the settings' list (picked with the seeded random source) and the resets.</summary>
        private static void NewDay(State state, Character c)
        {
            DateTime today = state.Today;
            if (c.MissionDay == today)
            {
                return;
            }
            c.MissionDay = today;
            c.RewardTimes = 0;
            c.ResetsLeft = state.Settings.MissionResets;
            PickMissions(state, c);
            if (c.CheckMonth != today.Year * 12 + today.Month)
            {
                c.CheckMonth = today.Year * 12 + today.Month;
                c.MonthChecks = 0;
            }
        }

        private static void PickMissions(State state, Character c)
        {
            List<Settings.MissionSetting> all = new List<Settings.MissionSetting>(state.Settings.Missions);
            c.Missions = new List<Mission>();
            while (c.Missions.Count < 3 && all.Count > 0)
            {
                int i = state.Random.Next(all.Count);
                c.Missions.Add(new Mission { Setting = all[i] });
                all.RemoveAt(i);
            }
        }

        private static SimpleMissionData MissionData(Mission m)
        {
            SimpleMissionData d = new SimpleMissionData();
            d.setMissionTitle(m.Setting.Title);
            d.setMissionContent(m.Setting.Content);
            d.setMissionProgress(m.Progress);
            d.setMissionGoal(m.Setting.Goal);
            d.setGameType(m.Setting.GameType);
            d.setParameters(new List<string> { m.Setting.Goal.ToString("N0") });
            return d;
        }

        private static Dictionary<int, SimpleMissionData> Missions(Character c)
        {
            Dictionary<int, SimpleMissionData> missions = new Dictionary<int, SimpleMissionData>();
            for (int i = 0; i < c.Missions.Count; i++)
            {
                missions[i + 1] = MissionData(c.Missions[i]);
            }
            return missions;
        }

        private static Settings.MonthReward MonthReward(Settings settings, int day)
        {
            return settings.MonthRewards[(day - 1) % settings.MonthRewards.Count];
        }

        internal static SMonthDailyMissionDataMessage MonthMissions(Session s, int error = OK)
        {
            Character c = s.Player;
            Settings settings = s.Server.Settings;
            NewDay(s.Server.State, c);
            DateTime today = s.Server.State.Today;
            int total = settings.MonthRewards.Count == 0 ? 0 : DateTime.DaysInMonth(today.Year, today.Month);
            Dictionary<int, SimpleRewardData> rewards = new Dictionary<int, SimpleRewardData>();
            for (int day = 1; day <= total; day++)
            {
                Settings.MonthReward m = MonthReward(settings, day);
                rewards[day] = Replies.Make<SimpleRewardData>("itemID", m.Item, "amount", m.Amount, "parValue", m.ParValue, "doubleVIPLevel", 0, "bonus", 0);
            }
            return Replies.Make<SMonthDailyMissionDataMessage>("errorCode", error, "monthCheckCount", c.MonthChecks,
                "availableMonthCheck", c.RewardTimes > 0 ? c.MonthChecks : Math.Min(total, c.MonthChecks + 1), "monthTotalCheck", total,
                "monthRewards", rewards, "dailyMissions", Missions(c), "rewardTimes", c.RewardTimes,
                "startTime", new DateTimeOffset(new DateTime(today.Year, today.Month, 1)).ToUnixTimeMilliseconds(),
                "isMissionOpen", c.Missions.Count > 0, "resetAvailableTimes", c.ResetsLeft, "resetCost", (int)settings.MissionResetCost,
                "resetTotalTimes", settings.MissionResets);
        }

        /// <summary>
        /// A finished mission checks in today's day of the month and pays that day's reward, once a day.
        /// </summary>
        internal static object ClaimMission(Session s, object o)
        {
            Character c = s.Player;
            NewDay(s.Server.State, c);
            int sn = Field<int>(o, "missionSN");
            int error = OK;
            if (sn < 1 || sn > c.Missions.Count || s.Server.Settings.MonthRewards.Count == 0)
            {
                error = (int)MessageErrorCode.NO_MISSION_REWARD_DATA;
            }
            else if (c.Missions[sn - 1].Progress < c.Missions[sn - 1].Setting.Goal)
            {
                error = (int)MessageErrorCode.NOT_REACH_MISSION_GOAL;
            }
            else if (c.RewardTimes > 0)
            {
                error = (int)MessageErrorCode.NO_AVAILABLE_REWARD_TIMES;
            }
            if (error != OK)
            {
                return Replies.Make<SGetDailyMissionRewardMessage>("errorCode", error, "getRewardTimes", c.RewardTimes);
            }
            c.MonthChecks++;
            c.RewardTimes++;
            Settings.MonthReward reward = MonthReward(s.Server.Settings, c.MonthChecks);
            if (reward.Item == "")
            {
                AddGold(s.Server, c, (long)reward.ParValue * reward.Amount);
            }
            else
            {
                c.Items.Add(new SSimpleItem { sn = s.Server.State.NewCode(), itemId = reward.Item, count = reward.Amount, dynamicValues = new List<object>() });
            }
            return Replies.Make<SGetDailyMissionRewardMessage>("errorCode", OK, "getRewardTimes", c.RewardTimes, "rewardItemID", reward.Item,
                "rewardItemAmount", reward.Amount, "rewardParValue", reward.ParValue);
        }

        /// <summary>A reset costs coins and draws new missions from zero; refused with no resets left or too few coins.</summary>
        internal static object ResetMissions(Session s, object o)
        {
            Character c = s.Player;
            NewDay(s.Server.State, c);
            long cost = s.Server.Settings.MissionResetCost;
            if (c.ResetsLeft <= 0)
            {
                return MonthMissions(s, (int)MessageErrorCode.MISSION_RESET_FAIL);
            }
            if (c.Gold < cost)
            {
                return MonthMissions(s, (int)MessageErrorCode.MISSION_RESET_SUB_MONEY_FAIL);
            }
            c.ResetsLeft--;
            AddGold(s.Server, c, -cost);
            PickMissions(s.Server.State, c);
            return MonthMissions(s);
        }

        /// <summary>
        /// Counts an event of play (SPIN, WIN, REDMONEY, ROULETTE) for the character's missions of that kind and game, and
        /// pushes the missions that changed.
        /// </summary>
        public static void Count(Server server, Character c, string kind, string game, long amount)
        {
            NewDay(server.State, c);
            Dictionary<int, SimpleMissionData> changed = new Dictionary<int, SimpleMissionData>();
            for (int i = 0; i < c.Missions.Count; i++)
            {
                Mission m = c.Missions[i];
                if (amount > 0 && m.Setting.Kind == kind && (m.Setting.GameType == "" || m.Setting.GameType == game) && m.Progress < m.Setting.Goal)
                {
                    m.Progress = (int)Math.Min(m.Setting.Goal, m.Progress + amount);
                    changed[i + 1] = MissionData(m);
                }
            }
            if (changed.Count == 0)
            {
                return;
            }
            foreach (Session s in SessionsOf(server, c))
            {
                Send(s, MessageTypeID.S_UPDATE_DAILY_MISSION_PROGRESS, Replies.Make<SUpdateDailyMissionProgressMessage>("dailyMissions", changed));
            }
        }

        #endregion

        #region invite codes and downline

        /// <summary>Gives the settings' distributors their type, upline, codes and commissions, once.</summary>
        internal static void ApplyDistributors(Server server)
        {
            foreach (Character c in server.State.Characters().Where(x => x.Distributor == null).ToList())
            {
                c.Distributor = server.Settings.Distributors.Find(x => x.Character == c.Name);
                if (c.Distributor != null)
                {
                    c.PlayerType = c.Distributor.Type;
                    c.Upline = server.State.FindCharacter(x => x.Name == c.Distributor.Upline);
                    c.CodeQuota = c.Distributor.Codes;
                    c.LevelUpComm = c.Distributor.LevelUpComm;
                    c.DesignatedComm = c.Distributor.DesignatedComm;
                }
            }
        }

        private static int LevelOf(Character c)
        {
            return c.Distributor != null ? c.Distributor.Level : 1;
        }

        /// <summary>What the reward part sets of the player the login replies send: a distributor's level and certification, its invite code.</summary>
        public static void FillPlayer(Character c, SSimplePlayer p)
        {
            if (c.Distributor != null)
            {
                p.setLevel(c.Distributor.Level);
                p.isVerifiedMember = true;
            }
            if (c.InviteCodes.Count > 0)
            {
                p.setinviteCodee(c.InviteCodes[0].Code);
            }
        }

        private static InviteCodeData CodeData(InviteCode code)
        {
            return Replies.Make<InviteCodeData>("InviteCode", code.Code, "isUsed", code.UsedBy != null);
        }

        /// <summary>The character's own codes (made on first asking, each good for one new player) and its player type.</summary>
        internal static object OwnInviteCodes(Session s, object o)
        {
            Character c = s.Player;
            while (c.InviteCodes.Count < s.Server.Settings.InviteCodes)
            {
                c.InviteCodes.Add(new InviteCode { Code = s.Server.State.NewInviteCode(), Owner = c });
            }
            return Replies.Make<SGetInviteCodeResponse>("errorCode", OK, "inviteCodeDatas", c.InviteCodes.ConvertAll(CodeData),
                "totalNum", c.InviteCodes.Count, "usedNum", c.InviteCodes.Count(x => x.UsedBy != null), "playerType", (byte)c.PlayerType);
        }

        /// <summary>The distributor's codes not yet given to its sub-distributors nor used.</summary>
        private static int FreeCodes(State state, Character c)
        {
            return c.CodeQuota - Downline(state, c, true).Sum(x => x.CodeQuota) - c.DistributorCodes.Count(x => x.UsedBy != null);
        }

        /// <summary>The character's sub-distributors or its plain downline, higher levels first.</summary>
        private static IEnumerable<Character> Downline(State state, Character c, bool subDistributors)
        {
            return state.Characters().Where(x => x.Upline == c && (x.PlayerType == 2) == subDistributors).OrderByDescending(LevelOf).ThenBy(x => x.Name);
        }

        /// <summary>
        /// A distributor's codes for new sub-distributors: the total is what it has not given to its sub-distributors, as
        /// many unused codes as that allows are shown, at most the slots asked.
        /// </summary>
        internal static object DistributorInviteCodes(Session s, object o)
        {
            Character c = s.Player;
            int used = c.DistributorCodes.Count(x => x.UsedBy != null);
            int total = FreeCodes(s.Server.State, c) + used;
            int slots = Convert.ToInt32(o);
            while (c.DistributorCodes.Count(x => x.UsedBy == null) < Math.Min(slots, total - used))
            {
                c.DistributorCodes.Add(new InviteCode { Code = s.Server.State.NewInviteCode(), Owner = c, Distributor = true });
            }
            return Replies.Make<SGetInviteCodeResponse>("errorCode", OK, "inviteCodeDatas", c.DistributorCodes.Where(x => x.UsedBy == null).Take(slots).Select(CodeData).ToList(),
                "totalNum", total, "usedNum", used, "playerType", (byte)c.PlayerType);
        }

        private static SubDistributorInfo SubInfo(Character sub)
        {
            return Replies.Make<SubDistributorInfo>("name", sub.Name, "playerId", sub.Guid.ToString(), "level", LevelOf(sub),
                "invteCodeCount", sub.CodeQuota, "levelUpMoneyComm", sub.LevelUpComm, "designatedLeveMoneyComm", sub.DesignatedComm,
                "isModify", false, "usedCount", sub.DistributorCodes.Count(x => x.UsedBy != null));
        }

        private static int Pages(int count, int perPage)
        {
            return Math.Max(1, (count + Math.Max(1, perPage) - 1) / Math.Max(1, perPage));
        }

        /// <summary>A page of the distributor's sub-distributors, with its free codes and its own commissions as their caps.</summary>
        internal static object SubDistributors(Session s, object o)
        {
            CGetSubDistributorsInfoRequest r = (CGetSubDistributorsInfoRequest)o;
            Character c = s.Player;
            List<Character> subs = Downline(s.Server.State, c, true).ToList();
            SGetSubDistributorsInfoResponse reply = Replies.Make<SGetSubDistributorsInfoResponse>("errorCode", OK, "totalPage", Pages(subs.Count, r.getMaxPerPage()),
                "inviteCodeNum", FreeCodes(s.Server.State, c), "levelUpMoneyComm", c.LevelUpComm, "designatedLeveMoneyComm", c.DesignatedComm);
            reply.getSubDistributors().AddRange(subs.Skip((r.getPage() - 1) * r.getMaxPerPage()).Take(r.getMaxPerPage()).Select(SubInfo));
            return reply;
        }

        /// <summary>The players a character brought in with its own codes, with the commission each has earned it.</summary>
        internal static object DownlineComm(Session s, object o)
        {
            string id = Field<string>(o, "subDistributorId");
            int page = Field<int>(o, "page");
            int perPage = Field<int>(o, "maxPerPage");
            Character c = s.Server.State.FindCharacter(x => x.Guid.ToString() == id);
            List<Character> downline = c == null ? new List<Character>() : Downline(s.Server.State, c, false).ToList();
            SGetDownlineCommInfoResponse reply = Replies.Make<SGetDownlineCommInfoResponse>("errorCode", OK, "totalPage", Pages(downline.Count, perPage));
            reply.getDownlineCommInfos().AddRange(downline.Skip((page - 1) * perPage).Take(perPage)
                .Select(x => Replies.Make<DownlineCommInfo>("name", x.Name, "level", LevelOf(x), "totalComm", (int)x.Commission)));
            return reply;
        }

        /// <summary>
        /// A distributor sets a sub-distributor's code quota and commissions: the quota between the codes it used and
        /// what the distributor has free, each commission up to the distributor's own; the sub-distributor is told.
        /// </summary>
        internal static object ModifySubDistributor(Session s, object o)
        {
            Character c = s.Player;
            string name = Field<string>(o, "subDistributorName");
            int quota = Field<int>(o, "inviteCodeCount");
            int designated = Field<int>(o, "designatedLeveMoney");
            int levelUp = Field<int>(o, "levelUpMoney");
            Character sub = Downline(s.Server.State, c, true).FirstOrDefault(x => x.Name == name);
            int free = FreeCodes(s.Server.State, c);
            int error = OK;
            if (sub == null)
            {
                error = (int)MessageErrorCode.TARGET_NOT_SUB_DISTRIBUTOR;
            }
            else if (quota > free + sub.CodeQuota)
            {
                error = (int)MessageErrorCode.INVITE_CODE_NOT_ENOUGH;
            }
            else if (quota < sub.DistributorCodes.Count(x => x.UsedBy != null))
            {
                error = (int)MessageErrorCode.MODIFY_SUB_DISTRIBUTOR_INVITE_CODE_NUM_ERROR;
            }
            else if (levelUp < 0 || levelUp > c.LevelUpComm)
            {
                error = (int)MessageErrorCode.MODIFY_LEVEL_UP_MONEY_COMM_ERROR;
            }
            else if (designated < 0 || designated > c.DesignatedComm)
            {
                error = (int)MessageErrorCode.MODIFY_DESIGNATED_LEVEL_MONEY_ERROR;
            }
            else if (quota == sub.CodeQuota && levelUp == sub.LevelUpComm && designated == sub.DesignatedComm)
            {
                error = (int)MessageErrorCode.SAME_MODIFY_VALUE;
            }
            if (error != OK)
            {
                return Replies.Make<SModifySubDistributorCommSettingResponse>("errorCode", error);
            }
            sub.CodeQuota = quota;
            sub.LevelUpComm = levelUp;
            sub.DesignatedComm = designated;
            foreach (Session x in SessionsOf(s.Server, sub))
            {
                Send(x, MessageTypeID.S_INVITE_CODE_DISTRIBUTOR_SETTING_NOTIFY, Replies.Make<SDistributorSettingNotfiy>("errorCode", OK, "distributorName", c.Name));
            }
            return Replies.Make<SModifySubDistributorCommSettingResponse>("errorCode", OK, "subDistributorInfo", SubInfo(sub),
                "distributorInviteCodeNum", c.CodeQuota, "distributorInviteCodeLeftNum", FreeCodes(s.Server.State, c));
        }

        /// <summary>
        /// A first character made with an invite code joins its owner's downline (as a sub-distributor for a distributor's
        /// code); an unknown, used or own code, or a second character, is refused with the game's account message.
        /// </summary>
        internal static void CreateWithInviteCode(Session s, CAccountCharacterCreateRequest r, Action create)
        {
            string text = (r.inviteCode ?? "").Trim().ToUpperInvariant();
            if (text.Length == 0)
            {
                create();
                return;
            }
            InviteCode code = s.Server.State.FindInviteCode(text);
            MessageErrorCode error = MessageErrorCode.SUCCESS;
            if (code == null)
            {
                error = MessageErrorCode.ACCOUNT_INVITE_CODE_NOT_EXIST;
            }
            else if (code.Owner.Account == s.Account)
            {
                error = MessageErrorCode.ACCOUNT_INVITE_CODE_CANT_USE_SELF_ACCOUNT_PLAYER_CODE;
            }
            else if (s.Account.Characters.Count > 0)
            {
                error = MessageErrorCode.ACCOUNT_INVITE_CODE_ONLY_FIRST_PLAYER_CAN_USE_INVITE_CODE;
            }
            else if (code.UsedBy != null)
            {
                error = MessageErrorCode.ACCOUNT_INVITE_CODE_HAD_BEEN_USED;
            }
            if (error != MessageErrorCode.SUCCESS)
            {
                s.Send(MessageTypeID.S_ACCOUNT_MESSAGE, Replies.Make<SAccountMessageData>("errorCode", (int)error));
                return;
            }
            int before = s.Account.Characters.Count;
            create();
            if (s.Account.Characters.Count > before)
            {
                Character made = s.Account.Characters[s.Account.Characters.Count - 1];
                code.UsedBy = made;
                made.Upline = code.Owner;
                made.PlayerType = code.Distributor ? 2 : 0;
            }
        }

        #endregion

        #region red envelopes

        /// <summary>Starts the settings' timer of red envelopes for this server, once (RedEnvelope.Every seconds; 0 never).</summary>
        internal static void StartRedEnvelopes(Server server)
        {
            int every = server.Settings.RedEnvelope.Every;
            lock (s_timers)
            {
                if (every <= 0 || server.Settings.RedEnvelope.Types.Count == 0 || s_timers.ContainsKey(server))
                {
                    return;
                }
                s_timers[server] = new Timer(_ => Tick(server), null, every * 1000, every * 1000);
            }
        }

        private static void Tick(Server server)
        {
            if (server.Sessions().Count == 0)
            {
                lock (s_timers)
                {
                    s_timers[server].Dispose();
                    s_timers.Remove(server);
                }
                return;
            }
            lock (server.State)
            {
                List<string> types = server.Settings.RedEnvelope.Types;
                SendRedEnvelope(server, types[server.State.RedEnvelopes.Count % types.Count]);
            }
        }

        /// <summary>Sends a red envelope of the settings' money and shares to every player in the zone (RUSH or DRAW).</summary>
        public static RedEnvelope SendRedEnvelope(Server server, string type)
        {
            Settings.RedEnvelopeSetting setting = server.Settings.RedEnvelope;
            RedEnvelope envelope = new RedEnvelope { Id = server.State.NewCode(), Type = type, Money = setting.Money, Shares = setting.Count };
            server.State.RedEnvelopes[envelope.Id] = envelope;
            HonboOfficialActiveBrocastResponse show = Replies.Make<HonboOfficialActiveBrocastResponse>("errorCode", OK, "type", 2, "starttime", Now(),
                "honboType", type, "honboid", envelope.Id, "honbosec", setting.Seconds, "honbocount", setting.Count);
            foreach (Session s in server.Sessions().Where(x => x.Player != null))
            {
                Send(s, MessageTypeID.S_OFFICIAL_BROCAST_RESPONSE, show);
            }
            return envelope;
        }

        private static void Send(Session s, MessageTypeID id, object body)
        {
            try
            {
                s.Send(id, body);
            }
            catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException || e is InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// A grab takes a share of what is left (the last share all of it; else at random up to twice the mean), once a
        /// player; with no share left it gets nothing. The grab is told to everyone as a bullet line.
        /// </summary>
        internal static object GrabRedEnvelope(Session s, object o)
        {
            string id = Field<string>(o, "honboid");
            Character c = s.Player;
            RedEnvelope envelope;
            if (id == null || !s.Server.State.RedEnvelopes.TryGetValue(id, out envelope))
            {
                return Replies.Make<HonboOfficialDrawResponse>("errorCode", (int)MessageErrorCode.HONBO_NOT_EXISTS);
            }
            if (envelope.Grabbed.Contains(c))
            {
                return Replies.Make<HonboOfficialDrawResponse>("errorCode", (int)MessageErrorCode.HONBO_DOUBLE_DRAW);
            }
            envelope.Grabbed.Add(c);
            long money = 0;
            if (envelope.Shares > 0)
            {
                money = envelope.Shares == 1 ? envelope.Money : 1 + (long)(s.Server.State.Random.NextDouble() * (2 * envelope.Money / envelope.Shares - 1));
                envelope.Money -= money;
                envelope.Shares--;
                AddGold(s.Server, c, money);
                Count(s.Server, c, "REDMONEY", "", 1);
                HonboOfficialBulletResponse bullet = Replies.Make<HonboOfficialBulletResponse>("errorCode", OK,
                    "list", new List<OfficialDrawData> { new OfficialDrawData { nickname = c.Name, money = money } });
                foreach (Session x in s.Server.Sessions().Where(x => x.Player != null))
                {
                    Send(x, MessageTypeID.S_OFFICIAL_BULLET_RESPONSE, bullet);
                }
            }
            return Replies.Make<HonboOfficialDrawResponse>("errorCode", OK, "money", money);
        }

        #endregion
    }
}
