// The server stand-in's FRUIT replies: sitting down with the game's own message (C_SLOT_FRUIT_DO_SEAT, the chosen seat),
// the spin (C_FRUIT_SPIN) with its free game, the machine's history (C_FRUIT_HISTORY_DATA) and leaving or keeping the
// seat (C_FRUIT_LEAVE); the debug command "bonus" (Replies.SlotGames.cs) makes the next spin start the free game, and
// "fruit bell|jackpot|single|full" the next spin draw that win.
// A spin takes the stake the client shows, the bet times 10 on each of the 8 lines, and draws 9 symbols (1 to 9, row
// by row). The game's code gives no pay values, so the rules are plain (the line bet is the bet times 10):
// - lines: each of the client's 8 lines (rows, columns, diagonals) showing three alike pays three line bets;
// - single fruit: five to eight cells of one symbol pay a line bet each (the granule, score type 3);
// - full board: at 1 in FruitFullBoard spins the board is drawn as nine of one symbol, which pays its lines and the
//   stake times FruitFullMul (score type 4); nine sevens (7) are the jackpot instead, the stake times FruitJackpotMul
//   and nothing else (score type 1);
// - cherries and bells: every cherry (1) shown counts down the machine's cherries for that bet (FruitCherries), every
//   bell (2) its bells (FruitBells). At no cherries the free game starts: FruitFreeGames spins whose lines pay
//   FruitFreeMul times; at no bells the bell prize pays, FruitBellMul line bets (the minJP the client shows; its bonus
//   shows the prize at the bet, on sitting down at the client's first bet, the player's level). Each count then
//   starts again.
// The stake and the win go through the settle step (Rewards.Bet, Rewards.Pay).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int FruitCherry = 1;
        private const int FruitBell = 2;
        private const int FruitSeven = 7;
        // The score types of a spin (the client reads 1 and 4 or 5 for the full board; any type makes it show the win).
        private const int FruitJackpot = 1;
        private const int FruitLineWin = 2;
        private const int FruitSingle = 3;
        private const int FruitFull = 4;
        private const int FruitBellWin = 6;
        private static readonly string[] FruitWins = { "bell", "jackpot", "single", "full" };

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
                    "bellline", s.Server.State.FruitBells(m).Select(c => c.ToString()).ToList(), "cherryline", s.Server.State.FruitCherries(m).Select(c => c.ToString()).ToList(),
                    "machineJp", FruitBellPrize(s.Server.Settings, Math.Clamp(s.Player.Distributor != null ? s.Player.Distributor.Level : s.Player.Level, 1, 20)));
            });
            On(MessageTypeID.C_FRUIT_LEAVE, (s, o) =>
            {
                CFruitLeaveRequest r = (CFruitLeaveRequest)o;
                return New(typeof(SFruitLeaveResponse), "errorCode", Leave(s, r.getSeatid(), r.Iskeep()), "halltype", r.getHalltype());
            });
            Handlers[MessageTypeID.C_FRUIT_SPIN] = FruitSpin;
            DebugCommands["fruit"] = DebugFruit;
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

        /// <summary>The board of a spin: nine of one symbol at 1 in FruitFullBoard spins or when asked (full: not sevens,
        /// jackpot: sevens), five of one symbol when asked (single), else drawn cell by cell.</summary>
        private static List<int> FruitBoard(State state, string want)
        {
            if (want == "single")
            {
                List<int> board;
                do
                {
                    board = FruitDraw(state);
                    int symbol = state.Random.Next(1, 10);
                    foreach (int cell in Enumerable.Range(0, 9).OrderBy(i => state.Random.Next()).Take(5))
                    {
                        board[cell] = symbol;
                    }
                }
                while (board.Distinct().Count() == 1);
                return board;
            }
            if (want == "jackpot" || want == "full" || state.Random.Next(state.Settings.FruitFullBoard) == 0)
            {
                int symbol = want == "jackpot" ? FruitSeven : state.Random.Next(1, 10);
                while (want == "full" && symbol == FruitSeven)
                {
                    symbol = state.Random.Next(1, 10);
                }
                return Enumerable.Repeat(symbol, 9).ToList();
            }
            return FruitDraw(state);
        }

        /// <summary>The bell prize at a bet: FruitBellMul line bets.</summary>
        private static int FruitBellPrize(Settings settings, int bet)
        {
            return bet * 10 * settings.FruitBellMul;
        }

        /// <summary>A board's single fruit: the cells of a symbol shown five to eight times, a line bet each (none or one).</summary>
        private static List<FruitGranuleInfo> FruitSingles(List<int> screen, int bet)
        {
            return screen.GroupBy(x => x).Where(g => g.Count() >= 5 && g.Count() < 9)
                .Select(g => new FruitGranuleInfo { idx = Enumerable.Range(0, 9).Where(i => screen[i] == g.Key).ToList(), socre = bet * 10 * g.Count() }).ToList();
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

        /// <summary>A screen's line results (and the other fields given: counts, free game, the other wins and their score types).</summary>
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
            Rewards.Bet(s.Server, s.Player, stake);
            s.Player.AutoSpin = r.getOption();
            PushGold(s);

            Settings settings = s.Server.Settings;
            int bet = r.getBetcount();
            string want = state.FruitNext;
            state.FruitNext = null;
            List<int> screen = FruitBoard(state, want);
            bool jackpot = screen.All(x => x == FruitSeven);
            bool full = !jackpot && screen.Distinct().Count() == 1;
            List<FruitLineInfo> lines = jackpot ? new List<FruitLineInfo>() : FruitLineWins(screen, bet, 1);
            List<FruitGranuleInfo> singles = FruitSingles(screen, bet);
            List<int> types = new List<int>();
            long score = lines.Sum(x => x.socre) + singles.Sum(x => x.socre);
            if (lines.Count > 0)
            {
                types.Add(FruitLineWin);
            }
            if (singles.Count > 0)
            {
                types.Add(FruitSingle);
            }
            FruitGranuleInfo board = null;
            if (full)
            {
                board = new FruitGranuleInfo { idx = Enumerable.Range(0, 9).ToList(), socre = (int)stake * settings.FruitFullMul };
                types.Add(FruitFull);
                score += board.socre;
            }
            if (jackpot)
            {
                types.Add(FruitJackpot);
                score += stake * settings.FruitJackpotMul;
            }
            int[] bells = state.FruitBells(m);
            int bellsLeft = bells[bet - 1] - screen.Count(x => x == FruitBell);
            FruitMinJPInfo bellPrize = null;
            if (bellsLeft <= 0 || want == "bell")
            {
                bellsLeft = settings.FruitBells;
                bellPrize = new FruitMinJPInfo { jpmoney = FruitBellPrize(settings, bet).ToString() };
                types.Add(FruitBellWin);
                score += FruitBellPrize(settings, bet);
            }
            bells[bet - 1] = bellsLeft;
            long win = score;
            int[] cherries = state.FruitCherries(m);
            int left = cherries[bet - 1] - screen.Count(x => x == FruitCherry);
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
                    games.Add(new FruitFeverGameList { scoredata = FruitScore(freeScreen, FruitLineWins(freeScreen, bet, settings.FruitFreeMul), "bell", bellsLeft, "cherry", left,
                        "minjpmoney", FruitBellPrize(settings, bet)) });
                }
                long total = games.Sum(g => long.Parse(g.scoredata.getScore()));
                freeGame = (FruitFreeSpinResult)New(typeof(FruitFreeSpinResult), "count", settings.FruitFreeGames, "mul", settings.FruitFreeMul, "totalscore", total.ToString(), "spinlist", games);
                win += total;
            }
            cherries[bet - 1] = left;
            m.Screen = screen;
            Day today = m.Record(stake, win, free);
            FruitSpinScoreData result = FruitScore(screen, lines, "granule", singles, "full", board, "minJP", bellPrize, "minjpmoney", FruitBellPrize(settings, bet),
                "scoretype", types, "score", score.ToString(), "freespin", freeGame, "bell", bellsLeft, "cherry", left,
                "belllist", bells.Select(c => c.ToString()).ToList(), "cherrylist", cherries.Select(c => c.ToString()).ToList(), "unfullCount", m.Unopen[0]);
            Rewards.Pay(s.Server, s.Player, "FRUIT", m.Id, stake, win);
            s.Reply(MessageTypeID.C_FRUIT_SPIN, Make<SFruitSpinResponse>("errorCode", OK, "result", result, "history", SlotDay<SimpleHistoryData>(today)));
            // The client collects a win or a free game (even one that won nothing) with the coins pushed after the result.
            if (win > 0 || free)
            {
                PushGold(s);
            }
        }

        /// <summary>fruit bell|jackpot|single|full: the next FRUIT spin pays the bell prize, is the jackpot, shows a single
        /// fruit or a full board.</summary>
        private static string DebugFruit(Session s, string[] w)
        {
            if (w.Length < 2 || Array.IndexOf(FruitWins, w[1]) < 0)
            {
                return "error: usage: fruit bell|jackpot|single|full";
            }
            s.Server.State.FruitNext = w[1];
            return "fruit: the next spin draws " + w[1];
        }
    }

    public partial class Settings
    {
        public int FruitCherries = 20;    // cherries that start the free game (for each bet, counted down)
        public int FruitBells = 50;       // bells that pay the bell prize (for each bet, counted down)
        public int FruitBellMul = 20;     // line bets the bell prize pays
        public int FruitFullBoard = 500;  // 1 in this many boards is nine of one symbol
        public int FruitFullMul = 10;     // times the stake a full board pays (besides its lines)
        public int FruitJackpotMul = 100; // times the stake the jackpot (nine sevens) pays
        public int FruitFreeGames = 5;    // spins of a free game
        public int FruitFreeMul = 2;      // times the free game's lines pay
    }
}
