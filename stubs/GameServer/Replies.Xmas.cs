// The server stand-in's XMAS replies: the seat verify (SXMASDoSeatVerifyResponse), the spin (C_XMAS_SLOT_SPIN) and the
// machine's history (C_XMAS_HISTORY_DATA).
// A screen is 20 cells, reel by reel 4 each, as the client reads it: the outer reels show 3 symbols, their fourth cell
// (3 and 19) is 0. Symbols are 1 to 10 (elf, deer, snowman, sock, bell, gingerbread, A, K, Q, J); the middle reels also
// hold the wild (20) and at most one scatter (21) each, as the client's XmasSlotMachine and scatter pool (three) take
// them. A spin takes the bet (bet count times XmasOneBet); now and then (XmasSledPercent) the sled comes (show) and turns
// 1 to 3 middle reels wholly wild (wholeWheelWild, numbered 1 to 3) before the ways are counted. Ways run from the left
// reel through three or more reels by the same symbol or a wild; each way pays the bet, and each scatter on the middle
// reels doubles the spin's way win, as XmasGameMain shows it. Three scatters start XmasFreeGames free games: each
// scatter in a free game adds energy; at 3, 8 and 13 the elf, deer and snowman become wild for the rest of them and add
// the free games of freeSpinCount (2, 3 or 5 each). The bonus total is the free games' wins. The debug command
// "xmas bonus" puts three scatters on the player's next XMAS screen.
// After a spin the other players in the lobby hear of the machine's spins since its last bonus (SDM_XMAS_ASYNC_HISTORYDATA).
// A spin may be a big win (the shared rule and the "bigwin" debug command of Replies.SlotGames.cs).
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int XmasWild = 20;
        private const int XmasScatter = 21;

        static void RegisterXmas()
        {
            SeatGames["XMAS"].Screen = state => XmasDraw(state, 0);
            SeatGames["XMAS"].Verify = (s, m) => New(typeof(SXMASDoSeatVerifyResponse), "errorCode", OK, "symbol", m.Screen, "unfull", m.Unopen[0], "useItemId", "");
            Handlers[MessageTypeID.C_XMAS_SLOT_SPIN] = XmasSpin;
            On(MessageTypeID.C_XMAS_HISTORY_DATA, SlotHistory<SXMASHistoryDataResponse, XMASDayHistory>("XMAS"));
            DebugCommands["xmas"] = (s, w) =>
            {
                if (w.Length != 2 || w[1] != "bonus")
                {
                    return "error: usage: xmas bonus";
                }
                s.Player.XmasBonus = true;
                return "xmas: the next spin starts the free games";
            };
        }

        /// <summary>A screen with scatters on that many middle reels (the others drawn as they come, at most one each).</summary>
        private static List<int> XmasDraw(State state, int scatters)
        {
            List<int> forced = Enumerable.Range(1, 3).OrderBy(x => state.Random.Next()).Take(scatters).ToList();
            List<int> screen = new List<int>();
            for (int reel = 0; reel < 5; reel++)
            {
                bool middle = reel >= 1 && reel <= 3;
                bool scattered = false;
                for (int row = 0; row < 4; row++)
                {
                    if (!middle && row == 3)
                    {
                        screen.Add(0);
                        continue;
                    }
                    int n = state.Random.Next(1, middle ? 13 : 11);
                    if (n == 12 && scattered)
                    {
                        n = state.Random.Next(1, 12);
                    }
                    scattered |= n == 12;
                    screen.Add(n == 11 ? XmasWild : n == 12 ? XmasScatter : n);
                }
                if (forced.Contains(reel) && !scattered)
                {
                    screen[reel * 4 + state.Random.Next(4)] = XmasScatter;
                }
            }
            return screen;
        }

        private static void XmasSpin(Session s, object o)
        {
            CXMASSpinRequest r = (CXMASSpinRequest)o;
            State state = s.Server.State;
            Machine m = s.Player.Seat;
            if (m == null || m.Game != "XMAS" || m.SeatId != r.getSeatid())
            {
                s.Reply(MessageTypeID.C_XMAS_SLOT_SPIN, Make<SXMASSpinResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST));
                return;
            }
            int betcount = RequestField<int>(r, "betcount");
            int bet = betcount * state.Settings.XmasOneBet;
            if (betcount <= 0 || bet > s.Player.Gold)
            {
                s.Reply(MessageTypeID.C_XMAS_SLOT_SPIN, Make<SXMASSpinResponse>("errorCode", (int)MessageErrorCode.MONEY_NOT_ENOUGH));
                return;
            }
            Rewards.Bet(s.Server, s.Player, bet);
            s.Player.AutoSpin = RequestField<object>(r, "option");
            PushGold(s);

            bool forced = s.Player.XmasBonus;
            s.Player.XmasBonus = false;
            List<int> screen;
            int big = BigWinDraw(s);
            int draws = 0;
            do
            {
                screen = XmasDraw(state, forced ? 3 : 0);
            }
            while (BigWinAgain(big, XmasWays(screen, bet, new List<int>()).totalscore, ref draws));
            List<int> wheels = new List<int>();
            bool show = state.Random.Next(100) < state.Settings.XmasSledPercent;
            if (show)
            {
                wheels = Enumerable.Range(1, 3).Where(x => state.Random.Next(2) == 0).ToList();
                if (wheels.Count == 0)
                {
                    wheels.Add(state.Random.Next(1, 4));
                }
            }
            List<int> counted = new List<int>(screen);
            foreach (int w in wheels)
            {
                for (int row = 0; row < 4; row++)
                {
                    counted[w * 4 + row] = XmasWild;
                }
            }
            XMASWayResult ways = XmasWays(counted, bet, new List<int>());
            int scatters = XmasScatters(screen);
            int win = ways.totalscore << scatters;
            XMASBonusResult bonus = scatters >= 3 ? XmasFreeGames(state, bet) : null;
            ways = XmasWays(counted, bet * BigWinPays(big, bet, win, bonus == null ? 0 : bonus.totalscore), new List<int>());
            win = ways.totalscore << scatters;
            if (bonus != null)
            {
                win += bonus.totalscore;
            }
            m.Screen = screen;
            SXMASSpinResponse reply = Make<SXMASSpinResponse>("errorCode", OK, "screensymbol", screen, "wayResult", ways, "bouns", bonus, "show", show,
                "wholeWheelWild", wheels, "score", win.ToString(), "history", SlotDay<XMASDayHistory>(m.Record(bet, win, bonus != null)), "unfullCount", m.Unopen[0]);
            Rewards.Pay(s.Server, s.Player, "XMAS", m.Id, bet, win);
            PushUnopen(s, m, typeof(SXMASAsyncSimpeHistoryResponse), MessageTypeID.SDM_XMAS_ASYNC_HISTORYDATA);
            s.Reply(MessageTypeID.C_XMAS_SLOT_SPIN, reply);
            if (win > 0)
            {
                PushGold(s);
            }
        }

        /// <summary>The free games: scatters fill the energy; each stage reached makes its symbol wild and adds its free games.</summary>
        private static XMASBonusResult XmasFreeGames(State state, int bet)
        {
            int[] adds = { 2, 3, 5 };
            XMASBonusResult bonus = new XMASBonusResult { initializeRound = state.Settings.XmasFreeGames, freeGames = new List<XMASFreeGameData>() };
            bonus.freeSpinCount = Enumerable.Range(0, 3).Select(x => adds[state.Random.Next(adds.Length)]).ToList();
            List<int> wild = new List<int>();
            int energy = 0;
            int[] stages = { 3, 8, 13 };
            for (int left = bonus.initializeRound; left > 0; left--)
            {
                List<int> screen = XmasDraw(state, 0);
                int scatters = XmasScatters(screen);
                energy += scatters;
                for (int stage = 0; stage < 3; stage++)
                {
                    // The elf (1), deer (2) and snowman (3) turn wild as the energy reaches their stage.
                    if (energy >= stages[stage] && !wild.Contains(stage + 1))
                    {
                        wild.Add(stage + 1);
                        left += bonus.freeSpinCount[stage];
                    }
                }
                XMASWayResult ways = XmasWays(screen, bet, wild);
                XMASFreeGameData game = new XMASFreeGameData { screen = screen, scatterCount = scatters, wayResult = ways, score = ways.totalscore << scatters };
                bonus.totalscore += game.score;
                bonus.freeGames.Add(game);
            }
            return bonus;
        }

        /// <summary>The scatters of the middle reels (those the client counts).</summary>
        private static int XmasScatters(List<int> screen)
        {
            return Enumerable.Range(4, 12).Count(i => screen[i] == XmasScatter);
        }

        /// <summary>The ways of a screen by symbol of the left reel: count ways (cells of each reel multiplied), each paying the bet.</summary>
        private static XMASWayResult XmasWays(List<int> screen, int bet, List<int> wilds)
        {
            XMASWayResult result = new XMASWayResult { ways = new List<XMASBingoWay>() };
            foreach (int symbol in Enumerable.Range(0, 3).Select(i => screen[i]).Distinct())
            {
                List<int> cells = Enumerable.Range(0, 3).Where(i => screen[i] == symbol).ToList();
                int count = cells.Count;
                int reels = 1;
                for (int reel = 1; reel < 5; reel++)
                {
                    List<int> hit = Enumerable.Range(reel * 4, 4).Where(i => screen[i] == symbol || screen[i] == XmasWild || wilds.Contains(screen[i])).ToList();
                    if (hit.Count == 0)
                    {
                        break;
                    }
                    cells.AddRange(hit);
                    count *= hit.Count;
                    reels++;
                }
                if (reels >= 3)
                {
                    result.ways.Add(new XMASBingoWay { count = count, score = bet * count, screenidx = cells });
                }
            }
            result.totalscore = result.ways.Sum(w => w.score);
            return result;
        }
    }

    public partial class Settings
    {
        public int XmasOneBet = 100;       // coins of one XMAS bet (the client's XmasUI prefab data says the same)
        public int XmasFreeGames = 5;      // free games that three scatters start
        public int XmasSledPercent = 10;   // how often (in 100 spins) the sled turns middle reels wild
    }
}
