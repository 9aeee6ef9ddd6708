// The server stand-in's YZWZ replies: the spin (C_YZWZ_SLOT_SPIN) and the machine's history (C_YZWZ_HISTORY_DATA).
// A screen is 26 symbols in the server's order that the client's states rearrange: rows 0 to 3 of five (the two big
// columns, then the three common reels), then the common reels' rows 4 and 5 (20 to 22, 23 to 25). The symbols come
// from the seeded random source by the weights of the client's own YzwzVirtualServer table (1 to 11, the wild 12 and
// the bonus 13; no 13 in the big columns). The 100 lines are those of the client's line table
// (StreamingAssets/binData/YZWZLinePosSetting.bin, read here by the client's Yzwz_AMFConfig): a line pays from the left three or more of one
// symbol (1 to 11, wilds standing in), a tenth of the bet times (count - 2). A 13 on each common reel starts the free
// game: 5 free spins (5 more whenever a free spin's common reels show a 13 each again), whose big columns show one
// giant symbol above and one below; their lines pay as in the normal game. "yzwz bonus" (a debug command) makes the
// player's next YZWZ spin start the free game.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int YzwzWild = 12;
        private const int YzwzBonus = 13;
        private const int YzwzFreeSpins = 5;

        /// <summary>The symbol weights of the client's YzwzVirtualServer: each id once per unit of weight.</summary>
        private static readonly int[] YzwzSymbols = new YzwzVirtualServer().SymbolTable;

        /// <summary>The cells of each line, from the left (the first five points of the client's line table).</summary>
        private static readonly Lazy<List<int[]>> YzwzLines = new Lazy<List<int[]>>(() => Yzwz_AMFConfig.instance.GetAllLinePosData().Values.OrderBy(l => l.getId())
            .Select(l => new[] { l.getPos1(), l.getPos2(), l.getPos3(), l.getPos4(), l.getPos5() }).ToList());

        static void RegisterYzwz()
        {
            SeatGames["YZWZ"].Screen = YzwzDraw;
            Handlers[MessageTypeID.C_YZWZ_SLOT_SPIN] = YzwzSpin;
            On(MessageTypeID.C_YZWZ_HISTORY_DATA, SlotHistory<SYZWZHistoryDataResponse, YZWZDayHistory>("YZWZ"));
            DebugCommands["yzwz"] = (s, w) =>
            {
                if (w.Length != 2 || w[1] != "bonus")
                {
                    return "error: usage: yzwz bonus";
                }
                s.Player.YzwzBonus = true;
                return "yzwz: the next spin starts the free game";
            };
        }

        /// <summary>A cell of the big columns (no bonus symbol there)?</summary>
        private static bool YzwzBig(int cell)
        {
            return cell < 20 && cell % 5 < 2;
        }

        /// <summary>The cells of common reel c (0 to 2), from the top.</summary>
        private static IEnumerable<int> YzwzReel(int c)
        {
            return new[] { 2 + c, 7 + c, 12 + c, 17 + c, 20 + c, 23 + c };
        }

        private static int YzwzSymbol(State state, bool big)
        {
            // As the virtual server's draw: the big columns leave out the table's last three entries (its 13s).
            return YzwzSymbols[state.Random.Next(big ? YzwzSymbols.Length - 3 : YzwzSymbols.Length)];
        }

        private static List<int> YzwzDraw(State state)
        {
            return Enumerable.Range(0, 26).Select(i => YzwzSymbol(state, YzwzBig(i))).ToList();
        }

        /// <summary>A free spin's screen: one giant symbol over the big columns' upper half, one over the lower.</summary>
        private static List<int> YzwzFreeDraw(State state)
        {
            List<int> screen = YzwzDraw(state);
            int top = YzwzSymbol(state, true), bottom = YzwzSymbol(state, true);
            foreach (int i in new[] { 0, 1, 5, 6 })
            {
                screen[i] = top;
            }
            foreach (int i in new[] { 10, 11, 15, 16 })
            {
                screen[i] = bottom;
            }
            return screen;
        }

        /// <summary>The first bonus symbol of each common reel, if every one has one.</summary>
        private static List<int> YzwzScatters(List<int> screen)
        {
            List<int> cells = Enumerable.Range(0, 3).Select(c => YzwzReel(c).FirstOrDefault(i => screen[i] == YzwzBonus, -1)).ToList();
            return cells.Contains(-1) ? null : cells;
        }

        /// <summary>The winning lines of a screen, each paying linebet (a tenth of the bet) times (count - 2).</summary>
        private static YZWZLineResult YzwzLinesOf(List<int> screen, int linebet)
        {
            YZWZLineResult result = new YZWZLineResult { lines = new List<YZWZBingoLine>() };
            for (int id = 1; id <= YzwzLines.Value.Count; id++)
            {
                int[] cells = YzwzLines.Value[id - 1];
                int symbol = cells.Select(i => screen[i]).FirstOrDefault(x => x != YzwzWild, YzwzWild);
                if (symbol == YzwzBonus)
                {
                    continue;
                }
                int count = cells.TakeWhile(i => screen[i] == symbol || screen[i] == YzwzWild).Count();
                if (count < 3)
                {
                    continue;
                }
                int score = linebet * (count - 2);
                result.lines.Add(new YZWZBingoLine
                {
                    lineid = id, bingoKey = string.Join("_", cells.Take(count)), symbolid = symbol, count = count, score = score, screenidx = cells.ToList(),
                });
                result.totalscore += score;
            }
            return result;
        }

        private static void YzwzSpin(Session s, object o)
        {
            State state = s.Server.State;
            Machine m = s.Player.Seat;
            int betcount = Field<int>(o, "betcount");
            if (m == null || m.Game != "YZWZ" || m.SeatId != ((SlotBasicGameMessageRequest)o).getSeatid())
            {
                s.Reply(MessageTypeID.C_YZWZ_SLOT_SPIN, Make<SYZWZSpinResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST));
                return;
            }
            long bet = (long)betcount * state.Settings.YzwzOneBet;
            if (betcount <= 0 || bet > s.Player.Gold)
            {
                s.Reply(MessageTypeID.C_YZWZ_SLOT_SPIN, Make<SYZWZSpinResponse>("errorCode", (int)MessageErrorCode.MONEY_NOT_ENOUGH));
                return;
            }
            Rewards.Bet(s.Server, s.Player, bet);
            s.Player.AutoSpin = Field<YZWZOption>(o, "option");
            PushGold(s);

            List<int> screen = YzwzDraw(state);
            if (s.Player.YzwzBonus)
            {
                // The debug command's free game: a bonus symbol on each common reel, in a row of the seeded source's choice.
                s.Player.YzwzBonus = false;
                for (int c = 0; c < 3; c++)
                {
                    List<int> reel = YzwzReel(c).ToList();
                    reel.ForEach(i => screen[i] = screen[i] == YzwzBonus ? 1 + state.Random.Next(11) : screen[i]);
                    screen[reel[state.Random.Next(6)]] = YzwzBonus;
                }
            }
            YZWZLineResult lines = YzwzLinesOf(screen, (int)bet / 10);
            int win = lines.totalscore;
            YZWZBounsResult bonus = null;
            List<int> scatters = YzwzScatters(screen);
            if (scatters != null)
            {
                bonus = new YZWZBounsResult { symbolid = YzwzBonus, screenidx = scatters, defreespinCount = YzwzFreeSpins, freegame = new List<YZWZBounsData>() };
                for (int left = YzwzFreeSpins; left > 0 && bonus.freegame.Count < 50; left--)
                {
                    List<int> free = YzwzFreeDraw(state);
                    List<int> again = YzwzScatters(free);
                    YZWZLineResult freeLines = YzwzLinesOf(free, (int)bet / 10);
                    bonus.freegame.Add(new YZWZBounsData
                    {
                        screen = free, lineResult = freeLines, score = freeLines.totalscore, bonusSymbol = YzwzBonus,
                        retrigglecount = again == null ? 0 : YzwzFreeSpins, bonusSymbolIdx = again ?? new List<int>(), wild = free.Select((x, i) => x == YzwzWild ? i : -1).Where(i => i >= 0).ToList(),
                    });
                    bonus.totalscore += freeLines.totalscore;
                    left += again == null ? 0 : YzwzFreeSpins;
                }
                win += bonus.totalscore;
            }
            m.Screen = screen;
            Day today = m.Record(bet, win, bonus != null);
            Rewards.Pay(s.Server, s.Player, "YZWZ", m.Id, bet, win);
            s.Reply(MessageTypeID.C_YZWZ_SLOT_SPIN, Make<SYZWZSpinResponse>("errorCode", OK, "screensymbol", screen, "line", lines, "bouns", bonus,
                "score", win.ToString(), "unfullCount", m.Unopen[0], "history", SlotDay<YZWZDayHistory>(today)));
            if (win > 0)
            {
                PushGold(s);
            }
        }
    }

    public partial class Character
    {
        public bool YzwzBonus;     // the next YZWZ spin starts the free game (by the debug command)
    }

    public partial class Settings
    {
        public int YzwzOneBet = 100;    // coins of one YZWZ bet (the client's YzwzUI.ONE_BET_MONEY)
    }
}
