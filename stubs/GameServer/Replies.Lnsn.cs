// The server stand-in's LNSN replies: sitting down by the game's own message (C_SLOT_LNSN_DO_SEAT, answered with the
// seat verify), the spin (C_LNSN_SLOT_SPIN) and the machine's history (C_LNSN_HISTORY_DATA); leaving is the shared
// C_SLOT_GAMELEAVE of the seat part.
// A spin takes the bet (bet count times LnsnOneBet) and draws a screen of five reels of five cells (reel by reel, as
// the client reads it) from the seeded random source, symbols 1-11: 1 the wild, 11 the jasper. Of each reel the client
// shows 3, 4, 5, 4 and 3 rows. Every way (a symbol of the first reel carried on by the same symbol or a wild through three
// or more reels from the left) pays the bet count times 10 for each reel past the second. Jaspers on three or more
// reels start the bonus, the machine's bonus round: five free games on a smaller screen (3-3-3-3-3 rows for three
// reels, 3-4-3-4-3 for four, 3-4-5-4-3 for five), each paying its ways as above.
// The dragon (the game's code gives no rule for it, so the stand-in's is plain): at 1 in LnsnDragon spins (or the next
// spin after "lnsn dragon") a dragon comes to one reel drawn: the middle reel turns wild whole (showild), another
// grows to five rows (addsize); the ways of that spin read the reels so (the wild reel's cells match any symbol), and
// its jaspers the grown reel. The free games draw no dragon.
// The bet and the win go through the settle step (Rewards.Bet, Rewards.Pay).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int LnsnWild = 1;
        private const int LnsnJasper = 11;
        private const int LnsnFreeGames = 5;
        private static readonly int[] LnsnRows = { 3, 4, 5, 4, 3 };

        static void RegisterLnsn()
        {
            SeatGames["LNSN"].Screen = state => LnsnDraw(state);
            On(MessageTypeID.C_SLOT_LNSN_DO_SEAT, (s, o) =>
            {
                SlotGameDoSeatVerifyRequest r = (SlotGameDoSeatVerifyRequest)o;
                Machine m;
                int error = TakeSeat(s, "LNSN", r.getHalltype(), r.getSeatid(), out m);
                if (error != OK)
                {
                    return New(typeof(SLNSNDoSeatVerifyResponse), "errorCode", error);
                }
                m.Screen ??= LnsnDraw(s.Server.State);
                return New(typeof(SLNSNDoSeatVerifyResponse), "errorCode", OK, "symbol", m.Screen, "unfull", m.Unopen[0], "useItemId", "", "dragon", LnsnDragons());
            });
            Handlers[MessageTypeID.C_LNSN_SLOT_SPIN] = LnsnSpin;
            On(MessageTypeID.C_LNSN_HISTORY_DATA, SlotHistory<SLNSNHistoryDataResponse, LNSNDayHistory>("LNSN"));
            DebugCommands["lnsn"] = DebugLnsn;
        }

        /// <summary>Five reels of five cells, reel by reel.</summary>
        private static List<int> LnsnDraw(State state)
        {
            return Enumerable.Range(0, 25).Select(i => state.Random.Next(1, LnsnJasper + 1)).ToList();
        }

        /// <summary>Each reel as it is, but the dragon's reel (-1: none): the middle one wild, another grown to five rows.</summary>
        private static List<LNSNDragonInfo> LnsnDragons(int reel = -1)
        {
            return Enumerable.Range(0, 5).Select(i => new LNSNDragonInfo { wheelidx = i, showild = i == reel && i == 2, addsize = i == reel && i != 2 ? 5 - LnsnRows[i] : 0 }).ToList();
        }

        /// <summary>The ways of a screen whose reels show rows[r] rows; the cells of the wild reel (-1: none) match any symbol.</summary>
        private static List<LNSNBingoWay> LnsnWays(List<int> screen, int[] rows, int betCount, int wildReel = -1)
        {
            List<LNSNBingoWay> ways = new List<LNSNBingoWay>();
            foreach (int symbol in Enumerable.Range(0, rows[0]).Select(i => screen[i]).Where(x => x != LnsnWild && x != LnsnJasper).Distinct())
            {
                List<List<int>> paths = Enumerable.Range(0, rows[0]).Where(i => screen[i] == symbol).Select(i => new List<int> { i }).ToList();
                for (int reel = 1; reel < 5; reel++)
                {
                    List<int> cells = Enumerable.Range(reel * 5, rows[reel]).Where(i => reel == wildReel || screen[i] == symbol || screen[i] == LnsnWild).ToList();
                    if (cells.Count == 0)
                    {
                        break;
                    }
                    paths = paths.SelectMany(p => cells.Select(i => p.Append(i).ToList())).ToList();
                }
                if (paths[0].Count >= 3)
                {
                    ways.AddRange(paths.Select(p => new LNSNBingoWay { bingoKey = symbol + "_" + p.Count, symbolid = symbol, score = betCount * 10 * (p.Count - 2), screenidx = p }));
                }
            }
            return ways;
        }

        private static void LnsnSpin(Session s, object o)
        {
            CLNSNSpinRequest r = (CLNSNSpinRequest)o;
            State state = s.Server.State;
            Machine m = s.Player.Seat;
            if (m == null || m.Game != "LNSN" || m.SeatId != r.getSeatid())
            {
                s.Reply(MessageTypeID.C_LNSN_SLOT_SPIN, Make<SLNSNSpinResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST));
                return;
            }
            int betCount = r.getBetcount();
            long bet = (long)betCount * state.Settings.LnsnOneBet;
            if (betCount <= 0 || bet > s.Player.Gold)
            {
                s.Reply(MessageTypeID.C_LNSN_SLOT_SPIN, Make<SLNSNSpinResponse>("errorCode", (int)MessageErrorCode.MONEY_NOT_ENOUGH));
                return;
            }
            Rewards.Bet(s.Server, s.Player, bet);
            s.Player.AutoSpin = r.getOption();
            PushGold(s);

            List<int> screen = state.LnsnNext ?? LnsnDraw(state);
            state.LnsnNext = null;
            int dragon = state.LnsnDragon || state.Random.Next(state.Settings.LnsnDragon) == 0 ? state.Random.Next(5) : -1;
            state.LnsnDragon = false;
            int wild = dragon == 2 ? 2 : -1;
            int[] shown = LnsnRows.Select((n, i) => i == dragon ? 5 : n).ToArray();
            List<LNSNBingoWay> ways = LnsnWays(screen, shown, betCount, wild);
            LNSNWayResult way = new LNSNWayResult { way = ways, totalscore = ways.Sum(w => w.score) };
            List<int> jaspers = Enumerable.Range(0, 25).Where(i => screen[i] == LnsnJasper && i % 5 < shown[i / 5]).ToList();
            int reels = jaspers.Select(i => i / 5).Distinct().Count();
            LNSNBounsResult bonus = null;
            if (reels >= 3)
            {
                int[] rows = reels == 3 ? new[] { 3, 3, 3, 3, 3 } : reels == 4 ? new[] { 3, 4, 3, 4, 3 } : LnsnRows;
                bonus = new LNSNBounsResult { symbolid = LnsnJasper, screenidx = jaspers, bounstype = reels == 3 ? "BOUNS_333" : reels == 4 ? "BOUNS_343" : "BOUNS_345", freegame = new List<LNSNBounsData>() };
                for (int i = 0; i < LnsnFreeGames; i++)
                {
                    List<int> free = Enumerable.Range(0, 25).Select(c => state.Random.Next(1, LnsnJasper)).ToList();
                    List<LNSNBingoWay> freeWays = LnsnWays(free, rows, betCount);
                    bonus.freegame.Add(new LNSNBounsData { screen = free, way = freeWays, dragon = LnsnDragons(), score = freeWays.Sum(w => w.score) });
                }
                bonus.totalscore = bonus.freegame.Sum(f => f.score);
            }
            long win = way.totalscore + (bonus == null ? 0 : bonus.totalscore);
            m.Screen = screen;
            LNSNDayHistory today = SlotDay<LNSNDayHistory>(m.Record(bet, win, bonus != null));
            Rewards.Pay(s.Server, s.Player, "LNSN", m.Id, bet, win);
            s.Reply(MessageTypeID.C_LNSN_SLOT_SPIN, Make<SLNSNSpinResponse>("errorCode", OK, "screensymbol", screen, "way", way, "bouns", bonus, "jackpot", null,
                "dragon", LnsnDragons(dragon), "score", win.ToString(), "unfullCount", m.Unopen[0], "history", today));
            if (win > 0)
            {
                PushGold(s);
            }
        }

        /// <summary>lnsn bonus: the next LNSN screen holds jaspers on the first three reels (the bonus starts); lnsn dragon:
        /// a dragon comes with the next spin.</summary>
        private static string DebugLnsn(Session s, string[] w)
        {
            if (w.Length < 2 || (w[1] != "bonus" && w[1] != "dragon"))
            {
                return "error: usage: lnsn bonus|dragon";
            }
            if (w[1] == "dragon")
            {
                s.Server.State.LnsnDragon = true;
                return "lnsn: a dragon comes with the next spin";
            }
            List<int> screen = LnsnDraw(s.Server.State);
            for (int reel = 0; reel < 3; reel++)
            {
                screen[reel * 5] = LnsnJasper;
            }
            s.Server.State.LnsnNext = screen;
            return "lnsn: the next spin starts the bonus";
        }
    }
}
