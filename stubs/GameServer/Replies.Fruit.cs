// The server stand-in's FRUIT replies: sitting down with the game's own message (C_SLOT_FRUIT_DO_SEAT, the chosen seat),
// the spin (C_FRUIT_SPIN) with its free game, the machine's history (C_FRUIT_HISTORY_DATA) and leaving or keeping the
// seat (C_FRUIT_LEAVE); the debug command "bonus" (Replies.SlotGames.cs) makes the next spin start the free game.
// A spin takes the stake the client shows, the bet times 10 on each of the 8 lines, and draws 9 symbols (1 to 9, row
// by row). The game's code gives no pay values, so the rules are plain: each of the client's 8 lines (rows, columns,
// diagonals) showing three alike pays its stake three times. Every cherry (1) shown counts down the machine's cherries
// for that bet (FruitCherries); at none the free game starts (and the count starts again): FruitFreeGames spins whose
// lines pay FruitFreeMul times. The bell count stays as it is, and the bell and jackpot wins are left out: the code
// does not tell what brings them. The win goes to the player's coins.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int FruitCherry = 1;
        private const int FruitLineWin = 2;   // the score type of a spin with line wins (1 is the jackpot, 4 and 5 the full board)

        /// <summary>The client's 8 lines: rows, columns, diagonals.</summary>
        private static readonly int[][] FruitLines =
        {
            new[] { 0, 1, 2 }, new[] { 3, 4, 5 }, new[] { 6, 7, 8 }, new[] { 0, 3, 6 }, new[] { 1, 4, 7 }, new[] { 2, 5, 8 }, new[] { 0, 4, 8 }, new[] { 2, 4, 6 },
        };

        static void RegisterFruit()
        {
            SeatGames["FRUIT"].Screen = FruitDraw;
            On(MessageTypeID.C_SLOT_FRUIT_DO_SEAT, (s, o) =>
            {
                CFruitSeatVerifyRequest r = (CFruitSeatVerifyRequest)o;
                Machine m;
                int error = TakeSeat(s, "FRUIT", r.getHalltype(), r.getSeatid(), out m);
                if (error != OK)
                {
                    return New(typeof(SFruitDoSeatVerifyResponse), "errorCode", error);
                }
                m.Screen ??= FruitDraw(s.Server.State);
                return New(typeof(SFruitDoSeatVerifyResponse), "errorCode", OK, "symbol", m.Screen, "unfull", m.Unopen[0], "useItemId", "",
                    "bellline", FruitCounts(s.Server.Settings.FruitBells), "cherryline", s.Server.State.FruitCherries(m).Select(c => c.ToString()).ToList(), "machineJp", 0);
            });
            On(MessageTypeID.C_FRUIT_LEAVE, (s, o) =>
            {
                CFruitLeaveRequest r = (CFruitLeaveRequest)o;
                return New(typeof(SFruitLeaveResponse), "errorCode", Leave(s, r.getSeatid(), r.Iskeep()), "halltype", r.getHalltype());
            });
            Handlers[MessageTypeID.C_FRUIT_SPIN] = FruitSpin;
            On(MessageTypeID.C_FRUIT_HISTORY_DATA, (s, o) =>
            {
                SFruitHistoryDataRequest r = (SFruitHistoryDataRequest)o;
                Machine m = s.Server.State.Machines("FRUIT", r.getHalltype()).Find(x => x.SeatId == r.getSeatid());
                if (m == null)
                {
                    return Make<SFruitHistoryDataResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST);
                }
                m.Today();
                // The client turns both lists round: they go oldest first.
                List<SimpleHistoryData> days = m.Days.ConvertAll(SlotDay<SimpleHistoryData>);
                days.Reverse();
                List<int> unopen = new List<int>(m.Unopen);
                unopen.Reverse();
                return Make<SFruitHistoryDataResponse>("errorCode", OK, "unopen", unopen, "history", days);
            });
        }

        private static List<int> FruitDraw(State state)
        {
            return Enumerable.Range(0, 9).Select(i => state.Random.Next(1, 10)).ToList();
        }

        private static List<string> FruitCounts(int count)
        {
            return Enumerable.Repeat(count.ToString(), 20).ToList();
        }

        /// <summary>A screen's lines of three alike, each paying the line's stake (bet times 10) three times mul.</summary>
        private static List<FruitLineInfo> FruitLineWins(List<int> screen, int bet, int mul)
        {
            List<FruitLineInfo> lines = new List<FruitLineInfo>();
            for (int l = 0; l < FruitLines.Length; l++)
            {
                int[] cells = FruitLines[l];
                if (screen[cells[0]] == screen[cells[1]] && screen[cells[0]] == screen[cells[2]])
                {
                    lines.Add(new FruitLineInfo { line = l + 1, socre = bet * 10 * 3 * mul });
                }
            }
            return lines;
        }

        /// <summary>A screen's results (and the other fields given: counts, free game).</summary>
        private static FruitSpinScoreData FruitScore(List<int> screen, List<FruitLineInfo> lines, params object[] more)
        {
            return (FruitSpinScoreData)New(typeof(FruitSpinScoreData), new object[] { "symbol", screen, "line", lines, "granule", new List<FruitGranuleInfo>(),
                "scoretype", lines.Count > 0 ? new List<int> { FruitLineWin } : new List<int>(), "score", lines.Sum(x => x.socre).ToString() }.Concat(more).ToArray());
        }

        private static void FruitSpin(Session s, object o)
        {
            CFruitSpinRequest r = (CFruitSpinRequest)o;
            State state = s.Server.State;
            Machine m = s.Player.Seat;
            if (m == null || m.Game != "FRUIT" || m.SeatId != r.getSeatid())
            {
                s.Reply(MessageTypeID.C_FRUIT_SPIN, Make<SFruitSpinResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST));
                return;
            }
            // The client's stake: the bet times 10 on each of 8 lines.
            long stake = (long)r.getBetcount() * 80;
            if (r.getBetcount() <= 0 || r.getBetcount() > 20 || stake > s.Player.Gold)
            {
                s.Reply(MessageTypeID.C_FRUIT_SPIN, Make<SFruitSpinResponse>("errorCode", (int)MessageErrorCode.MONEY_NOT_ENOUGH));
                return;
            }
            s.Player.ChangeGold(-stake, (int)DailyRevExpChangeWayType.SUB_BET, state.Now());
            s.Player.AutoSpin = r.getOption();
            PushGold(s);

            Settings settings = s.Server.Settings;
            List<int> screen = FruitDraw(state);
            List<FruitLineInfo> lines = FruitLineWins(screen, r.getBetcount(), 1);
            long win = lines.Sum(x => x.socre);
            int[] cherries = state.FruitCherries(m);
            int left = cherries[r.getBetcount() - 1] - screen.Count(x => x == FruitCherry);
            // A bonus asked for by the debug command comes with this spin, whatever the cherries still to come.
            bool free = left <= 0 || s.Player.NextBonus != null;
            s.Player.NextBonus = null;
            FruitFreeSpinResult freeGame = null;
            if (free)
            {
                left = settings.FruitCherries;
                List<FruitFeverGameList> games = new List<FruitFeverGameList>();
                for (int i = 0; i < settings.FruitFreeGames; i++)
                {
                    List<int> freeScreen = FruitDraw(state);
                    games.Add(new FruitFeverGameList { scoredata = FruitScore(freeScreen, FruitLineWins(freeScreen, r.getBetcount(), settings.FruitFreeMul), "bell", settings.FruitBells, "cherry", left) });
                }
                long total = games.Sum(g => long.Parse(g.scoredata.getScore()));
                freeGame = (FruitFreeSpinResult)New(typeof(FruitFreeSpinResult), "count", settings.FruitFreeGames, "mul", settings.FruitFreeMul, "totalscore", total.ToString(), "spinlist", games);
                win += total;
            }
            cherries[r.getBetcount() - 1] = left;
            m.Screen = screen;
            Day today = m.Record(stake, win, free);
            FruitSpinScoreData result = FruitScore(screen, lines, "freespin", freeGame, "bell", settings.FruitBells, "cherry", left, "belllist", FruitCounts(settings.FruitBells),
                "cherrylist", cherries.Select(c => c.ToString()).ToList(), "unfullCount", m.Unopen[0]);
            if (win > 0)
            {
                s.Player.ChangeGold(win, (int)DailyRevExpChangeWayType.ADD_SCORE, state.Now());
            }
            s.Player.LogGame("FRUIT", m.Id, stake, win, state.Now());
            Rewards.Play(s, "FRUIT", win);
            s.Reply(MessageTypeID.C_FRUIT_SPIN, Make<SFruitSpinResponse>("errorCode", OK, "result", result, "history", SlotDay<SimpleHistoryData>(today)));
            // The client collects a win or a free game (even one that won nothing) with the coins pushed after the result.
            if (win > 0 || free)
            {
                PushGold(s);
            }
        }
    }

    public partial class Settings
    {
        public int FruitCherries = 20;    // cherries that start the free game (for each bet, counted down)
        public int FruitBells = 20;       // the bell count shown for each bet
        public int FruitFreeGames = 5;    // spins of a free game
        public int FruitFreeMul = 2;      // times the free game's lines pay
    }
}
