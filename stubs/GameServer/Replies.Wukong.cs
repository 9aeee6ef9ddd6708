// The server stand-in's WUKONG replies: the seat verify (SWUKONGDoSeatVerifyResponse), the spin (C_WUKONG_SLOT_SPIN), the
// machine's history (C_WUKONG_HISTORY_DATA) and the debug command "wukong doors TYPE ...".
// A spin takes the bet (bet count times WukongOneBet) and draws a 5x3 screen (column by column, top cell first) of the
// gods 1-6, the symbols 7-12, the wild 20 and the scatter 21. Its lines are MONSTER's 25 lines of the same 5x3 screen
// (WUKONG's own line table lived only in its prefab): a line pays when its first symbol, with wilds standing in, runs
// three or more cells from the left, the bet times (cells - 2). Three or more scatters start the bonus: doors are
// picked, each revealing a free game type (WukongGameMain.FreeGameType) until TANGSANZANG ends it; every other type
// plays WukongFreeSpins free spins without scatters. FAIRY's lines are multiplied by 2-5 and BODHI's by 1-5
// (Wukong_Multi's numbers start at 2 and at 1); ERLAN drops 1-5 wilds (Wukong_ERLAN's) on random cells before each
// spin, BODHI makes the middle reel wild (its one wild frame). The free spins' lines make the bonus's score; the
// spin's win (its lines and the bonus) goes to the coins. The shared "bonus" debug command (Replies.SlotGames.cs) makes
// the next spin land three scatters; "wukong doors" makes the next bonus's doors reveal the types named (else drawn).
// A spin may be a big win (the shared rule and the "bigwin" debug command of Replies.SlotGames.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int WukongWild = 20;
        private const int WukongScatter = 21;
        private const int WukongEnd = (int)WukongGameMain.FreeGameType.TANGSANZANG;

        private static readonly int[][] WukongLines =
        {
            new[] { 1, 4, 7, 10, 13 }, new[] { 0, 3, 6, 9, 12 }, new[] { 2, 5, 8, 11, 14 }, new[] { 0, 4, 8, 10, 12 }, new[] { 2, 4, 6, 10, 14 },
            new[] { 1, 3, 6, 9, 13 }, new[] { 1, 5, 8, 11, 13 }, new[] { 0, 3, 7, 11, 14 }, new[] { 2, 5, 7, 9, 12 }, new[] { 1, 5, 7, 9, 13 },
            new[] { 1, 3, 7, 11, 13 }, new[] { 0, 4, 7, 10, 12 }, new[] { 2, 4, 7, 10, 14 }, new[] { 0, 4, 6, 10, 12 }, new[] { 2, 4, 8, 10, 14 },
            new[] { 1, 4, 6, 10, 13 }, new[] { 1, 4, 8, 10, 13 }, new[] { 0, 3, 8, 9, 12 }, new[] { 2, 5, 6, 11, 14 }, new[] { 0, 5, 8, 11, 12 },
            new[] { 2, 3, 6, 9, 14 }, new[] { 1, 3, 8, 9, 13 }, new[] { 1, 5, 6, 11, 13 }, new[] { 0, 5, 6, 11, 12 }, new[] { 2, 3, 8, 9, 14 },
        };

        static void RegisterWukong()
        {
            SeatGames["WUKONG"].Screen = state => WukongDraw(state, true);
            SeatGames["WUKONG"].Verify = (s, m) => New(typeof(SWUKONGDoSeatVerifyResponse), "errorCode", OK, "symbol", m.Screen, "unfull", m.Unopen[0], "useItemId", "");
            Handlers[MessageTypeID.C_WUKONG_SLOT_SPIN] = WukongSpin;
            On(MessageTypeID.C_WUKONG_HISTORY_DATA, SlotHistory<SWUKONGHistoryDataResponse, WUKONGDayHistory>("WUKONG"));
            DebugCommands["wukong"] = (s, w) =>
            {
                List<int> types = new List<int>();
                WukongGameMain.FreeGameType type;
                foreach (string name in w.Skip(2))
                {
                    if (!Enum.TryParse(name, true, out type) || (int)type == WukongEnd)
                    {
                        return "error: usage: wukong doors KINGOFTOTA|FAIRY|ERLAN|BODHI ...";
                    }
                    types.Add((int)type);
                }
                if (w.Length < 3 || w[1] != "doors")
                {
                    return "error: usage: wukong doors KINGOFTOTA|FAIRY|ERLAN|BODHI ...";
                }
                s.Player.WukongDoors = types;
                return "wukong: the next bonus's doors reveal " + string.Join(", ", w.Skip(2));
            };
        }

        /// <summary>A 5x3 screen; the free spins' screens have no scatters.</summary>
        private static List<int> WukongDraw(State state, bool scatters)
        {
            List<int> symbols = Enumerable.Range(1, 12).Append(WukongWild).ToList();
            if (scatters)
            {
                symbols.Add(WukongScatter);
            }
            return Enumerable.Range(0, 15).Select(i => symbols[state.Random.Next(symbols.Count)]).ToList();
        }

        /// <summary>The winning lines of a screen (wilds: symbol 20 and the cells given), each paying bet * (cells - 2) * multi.</summary>
        private static WUKONGLineResult WukongLineWins(List<int> screen, ICollection<int> wilds, int bet, int multi)
        {
            Func<int, bool> wild = i => screen[i] == WukongWild || (wilds != null && wilds.Contains(i));
            List<WUKONGBingoLine> lines = new List<WUKONGBingoLine>();
            for (int id = 1; id <= WukongLines.Length; id++)
            {
                int[] cells = WukongLines[id - 1];
                int first = cells.Select(i => wild(i) ? WukongWild : screen[i]).FirstOrDefault(x => x != WukongWild, WukongWild);
                int count = cells.TakeWhile(i => wild(i) || (screen[i] == first && first != WukongScatter)).Count();
                if (count >= 3)
                {
                    lines.Add(new WUKONGBingoLine { lineID = id, count = count, score = bet * (count - 2) * multi, screenidx = cells.Take(count).ToList() });
                }
            }
            return new WUKONGLineResult { lines = lines };
        }

        /// <summary>The bonus: a door for each type (the given ones, else drawn), then TANGSANZANG's.</summary>
        private static WUKONGBonusResult WukongBonus(State state, int bet, List<int> given)
        {
            List<int> types = given != null && given.Count > 0 ? new List<int>(given) : new List<int>();
            if (types.Count == 0)
            {
                for (int t = state.Random.Next(WukongEnd + 1); t != WukongEnd; t = state.Random.Next(WukongEnd + 1))
                {
                    types.Add(t);
                }
            }
            types.Add(WukongEnd);
            WUKONGBonusResult bonus = new WUKONGBonusResult { freeGameInfos = new List<WUKONGFreeGameInfo>() };
            foreach (int type in types)
            {
                WukongGameMain.FreeGameType t = (WukongGameMain.FreeGameType)type;
                WUKONGFreeGameInfo info = new WUKONGFreeGameInfo { type = type, multi = 1, freeGames = new List<WUKONGFreeGameData>() };
                if (t == WukongGameMain.FreeGameType.FAIRY)
                {
                    info.multi = state.Random.Next(2, 6);
                }
                else if (t == WukongGameMain.FreeGameType.BODHI)
                {
                    info.multi = state.Random.Next(1, 6);
                }
                for (int n = 0; type != WukongEnd && n < state.Settings.WukongFreeSpins; n++)
                {
                    List<int> screen = WukongDraw(state, false);
                    List<int> wilds = null;
                    if (t == WukongGameMain.FreeGameType.ERLAN)
                    {
                        wilds = Enumerable.Range(0, 15).OrderBy(i => state.Random.Next()).Take(state.Random.Next(1, 6)).ToList();
                    }
                    else if (t == WukongGameMain.FreeGameType.BODHI)
                    {
                        wilds = new List<int> { 6, 7, 8 };
                    }
                    WUKONGFreeGameData data = new WUKONGFreeGameData { screensymbol = screen, wildScreen = wilds, lineResult = WukongLineWins(screen, wilds, bet, info.multi) };
                    bonus.totalscore += data.lineResult.lines.Sum(l => l.score);
                    info.freeGames.Add(data);
                }
                bonus.freeGameInfos.Add(info);
            }
            return bonus;
        }

        private static void WukongSpin(Session s, object o)
        {
            CWUKONGSpinRequest r = (CWUKONGSpinRequest)o;
            State state = s.Server.State;
            Machine m = s.Player.Seat;
            long bet = (long)r.getBetcount() * state.Settings.WukongOneBet;
            // The reply has no error field (the game checks the coins before it spins): a refused spin gets none.
            if (m == null || m.Game != "WUKONG" || m.SeatId != r.getSeatid() || r.getBetcount() <= 0 || bet > s.Player.Gold)
            {
                Console.WriteLine("GameServer: WUKONG spin refused (seat {0}, bet {1}, coins {2})", r.getSeatid(), bet, s.Player.Gold);
                return;
            }
            Rewards.Bet(s.Server, s.Player, bet);
            s.Player.AutoSpin = r.getOption();
            PushGold(s);

            List<int> screen;
            int draws = 0;
            int big = BigWinDraw(s);
            do
            {
                screen = WukongDraw(state, true);
            }
            while (BigWinAgain(big, WukongLineWins(screen, null, (int)bet, 1).lines.Count, ref draws)
                || DrawAgain(s, screen.Count(x => x == WukongScatter) >= 3 ? "free" : null, ref draws));
            WUKONGLineResult lines = WukongLineWins(screen, null, (int)bet, 1);
            long win = lines.lines.Sum(l => l.score);
            WUKONGScatter scatter = null;
            WUKONGBonusResult bonus = null;
            if (screen.Count(x => x == WukongScatter) >= 3)
            {
                scatter = new WUKONGScatter();
                bonus = WukongBonus(state, (int)bet, s.Player.WukongDoors);
                s.Player.WukongDoors = null;
                win += bonus.totalscore;
            }
            lines = WukongLineWins(screen, null, (int)bet, BigWinPays(big, bet, lines.lines.Sum(l => l.score), bonus == null ? 0 : bonus.totalscore));
            win = lines.lines.Sum(l => l.score) + (bonus == null ? 0 : bonus.totalscore);
            m.Screen = screen;
            Day today = m.Record(bet, win, bonus != null);
            Rewards.Pay(s.Server, s.Player, "WUKONG", m.Id, bet, win);
            s.Reply(MessageTypeID.C_WUKONG_SLOT_SPIN, Make<SWUKONGSpinResponse>("screensymbol", screen, "lineResult", lines, "scatter", scatter, "bonus", bonus,
                "score", win.ToString(), "unfullCount", m.Unopen[0], "history", SlotDay<WUKONGDayHistory>(today)));
            if (win > 0)
            {
                PushGold(s);
            }
        }
    }
}
