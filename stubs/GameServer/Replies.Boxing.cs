// The server stand-in's BOXING replies: the spin (C_BOXING_SLOT_SPIN) and the machine's history (C_BOXING_HISTORY_DATA).
// The screen is 19 cells in five reels of 3, 3, 4, 4 and 5 (reel by reel, top cell first), drawn from the seeded random
// source: symbols 1 to 8, the mystery 9 and, on reels 3 to 5 only (as the client's reels show it), the scatter 10.
// A spin takes the bet (bet count times BoxingOneBet) from the player's coins, then, as the reply carries it:
// - bomb: at times some cells explode before the reels stop (bombScreen); a scatter on an exploded cell does not count;
// - mystery: every 9 turns into one symbol drawn for the spin (mysteryScreen, 0 where no 9 is);
// - lines: the stand-in's 12 lines run from each cell of the first reel, level or one row down into the taller reels;
//   a line of 3 or more equal symbols from the left pays its count less 2 times the bet;
// - bonus: a scatter on each of reels 3, 4 and 5 starts 5 free spins, in which a wild reel walks from the last reel
//   to the first (wildWheel 0 to 4); the free spins' screens, mysteries and lines are in the bonus reply's
//   order (the last reel first), as BOXINGBonusData turns them round;
// - big win: the shared rule of Replies.SlotGames.cs (its lines pay as many times as the big win needs).
// The win goes to the player's coins; the round goes to the machine's days and the player's game records.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int BoxingMystery = 9;
        private const int BoxingScatter = 10;
        private const int BoxingFreeSpins = 5;
        private static readonly int[] BoxingReels = { 3, 3, 4, 4, 5 };
        private static readonly int[] BoxingFirst = { 0, 3, 6, 10, 14 };
        // The bonus reply's cell s is the screen's cell BoxingBonusOrder[s] (BOXINGBonusData's order).
        private static readonly int[] BoxingBonusOrder = { 14, 15, 16, 17, 18, 10, 11, 12, 13, 6, 7, 8, 9, 3, 4, 5, 0, 1, 2 };
        private static readonly List<int[]> BoxingLines = BoxingLineList();

        static void RegisterBoxing()
        {
            SeatGames["BOXING"].Screen = state => BoxingDraw(state, true);
            Handlers[MessageTypeID.C_BOXING_SLOT_SPIN] = BoxingSpin;
            On(MessageTypeID.C_BOXING_HISTORY_DATA, SlotHistory<SBOXINGHistoryDataResponse, BOXINGDayHistory>("BOXING", false));
        }

        /// <summary>The lines, each a cell of every reel: level into a reel of the same height, level or one row down into a taller one.</summary>
        private static List<int[]> BoxingLineList()
        {
            List<int[]> lines = new List<int[]> { new int[0] };
            for (int reel = 0; reel < 5; reel++)
            {
                List<int[]> next = new List<int[]>();
                foreach (int[] line in lines)
                {
                    int row = reel == 0 ? -1 : line[reel - 1] - BoxingFirst[reel - 1];
                    IEnumerable<int> rows = reel == 0 ? Enumerable.Range(0, 3) : BoxingReels[reel] > BoxingReels[reel - 1] ? new[] { row, row + 1 } : new[] { row };
                    next.AddRange(rows.Select(r => line.Append(BoxingFirst[reel] + r).ToArray()));
                }
                lines = next;
            }
            return lines;
        }

        private static List<int> BoxingDraw(State state, bool scatters)
        {
            List<int> screen = new List<int>();
            for (int reel = 0; reel < 5; reel++)
            {
                for (int row = 0; row < BoxingReels[reel]; row++)
                {
                    screen.Add(state.Random.Next(1, (scatters && reel >= 2 ? BoxingScatter : BoxingMystery) + 1));
                }
            }
            return screen;
        }

        /// <summary>Turns the mysteries of a screen into one drawn symbol: the mystery screen (empty without a mystery) and the screen the lines read.</summary>
        private static List<int> BoxingMysteries(State state, List<int> screen, out List<int> shown)
        {
            shown = new List<int>(screen);
            if (!screen.Contains(BoxingMystery))
            {
                return new List<int>();
            }
            int symbol = state.Random.Next(1, BoxingMystery);
            List<int> mystery = screen.ConvertAll(x => x == BoxingMystery ? symbol : 0);
            shown = screen.ConvertAll(x => x == BoxingMystery ? symbol : x);
            return mystery;
        }

        /// <summary>The winning lines of a screen; cells of the wild reel (-1: none) match any symbol.</summary>
        private static BOXINGLineResult BoxingLineWins(List<int> shown, int wildReel, int bet)
        {
            BOXINGLineResult result = new BOXINGLineResult();
            for (int id = 0; id < BoxingLines.Count; id++)
            {
                int[] line = BoxingLines[id];
                int symbol = line.Where((cell, reel) => reel != wildReel).Select(cell => shown[cell]).First();
                int count = 0;
                while (count < 5 && (count == wildReel || shown[line[count]] == symbol))
                {
                    count++;
                }
                if (count >= 3 && symbol < BoxingMystery)
                {
                    result.lines.Add(new BOXINGBingoLine { lineID = id + 1, bingoKey = symbol + "x" + count, symbolID = symbol, count = count, score = (count - 2) * bet, screenidx = line.ToList() });
                    result.totalscore += (count - 2) * bet;
                }
            }
            return result;
        }

        /// <summary>The free spins a scatter on each of reels 3 to 5 starts (null without).</summary>
        private static BOXINGBonusResult BoxingBonus(State state, List<int> screen, List<int> bombs, int bet)
        {
            List<int> scatters = new List<int>();
            for (int reel = 2; reel < 5; reel++)
            {
                int cell = Enumerable.Range(BoxingFirst[reel], BoxingReels[reel]).FirstOrDefault(i => screen[i] == BoxingScatter && !bombs.Contains(i), -1);
                if (cell < 0)
                {
                    return null;
                }
                scatters.Add(cell);
            }
            BOXINGBonusResult bonus = new BOXINGBonusResult { symbolid = BoxingScatter, screenidx = scatters, bonusGames = new List<BOXINGBonusData>() };
            int[] client = new int[19];
            for (int s = 0; s < 19; s++)
            {
                client[BoxingBonusOrder[s]] = s;
            }
            for (int turn = 0; turn < BoxingFreeSpins; turn++)
            {
                int wheel = turn % 5;
                List<int> free = BoxingDraw(state, false);
                List<int> shown;
                List<int> mystery = BoxingMysteries(state, free, out shown);
                BOXINGLineResult lines = BoxingLineWins(shown, 4 - wheel, bet);
                lines.lines.ForEach(l => l.screenidx = l.screenidx.ConvertAll(c => client[c]));
                bonus.bonusGames.Add(new BOXINGBonusData
                {
                    screen = BoxingBonusOrder.Select(c => free[c]).ToList(),
                    mysteryScreen = BoxingBonusOrder.Select(c => mystery.Count == 0 ? 0 : mystery[c]).ToList(),
                    lineResult = lines,
                    wildScreen = Enumerable.Range(BoxingFirst[4 - wheel], BoxingReels[4 - wheel]).Select(c => client[c]).ToList(),
                    wildWheel = wheel,
                    score = lines.totalscore,
                });
                bonus.totalscore += lines.totalscore;
            }
            return bonus;
        }

        private static void BoxingSpin(Session s, object o)
        {
            CBOXINGSpinRequest r = (CBOXINGSpinRequest)o;
            State state = s.Server.State;
            Machine m = s.Player.Seat;
            if (m == null || m.Game != "BOXING" || m.SeatId != r.getSeatid())
            {
                s.Reply(MessageTypeID.C_BOXING_SLOT_SPIN, Make<SBOXINGSpinResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST));
                return;
            }
            long bet = (long)r.getBetcount() * state.Settings.BoxingOneBet;
            if (r.getBetcount() <= 0 || bet > s.Player.Gold)
            {
                s.Reply(MessageTypeID.C_BOXING_SLOT_SPIN, Make<SBOXINGSpinResponse>("errorCode", (int)MessageErrorCode.MONEY_NOT_ENOUGH));
                return;
            }
            Rewards.Bet(s.Server, s.Player, bet);
            s.Player.AutoSpin = r.getOption();
            PushGold(s);

            List<int> screen, bombs, mystery, shown;
            BOXINGBonusResult bonus;
            int draws = 0;
            int big = BigWinDraw(s);
            do
            {
                bombs = new List<int>();
                if (state.Random.Next(5) == 0)
                {
                    bombs = Enumerable.Range(0, 19).OrderBy(i => state.Random.Next()).Take(state.Random.Next(3, 7)).ToList();
                }
                screen = BoxingDraw(state, true);
                mystery = BoxingMysteries(state, screen, out shown);
                bonus = BoxingBonus(state, screen, bombs, (int)bet);
            }
            while (BigWinAgain(big, BoxingLineWins(shown, -1, (int)bet).totalscore, ref draws) || DrawAgain(s, bonus == null ? null : "free", ref draws));
            BOXINGLineResult lines = BoxingLineWins(shown, -1, (int)bet);
            lines = BoxingLineWins(shown, -1, (int)bet * BigWinPays(big, bet, lines.totalscore, bonus == null ? 0 : bonus.totalscore));
            long win = lines.totalscore + (bonus == null ? 0 : bonus.totalscore);
            m.Screen = screen;
            SBOXINGSpinResponse reply = Make<SBOXINGSpinResponse>("errorCode", OK, "screensymbol", screen, "bombScreen", bombs, "mysteryScreen", mystery,
                "line", lines, "bouns", bonus, "score", win.ToString());
            reply.setHistory(SlotDay<BOXINGDayHistory>(m.Record(bet, win, bonus != null)));
            reply.setUnfullCount(m.Unopen[0]);
            Rewards.Pay(s.Server, s.Player, "BOXING", m.Id, bet, win);
            s.Reply(MessageTypeID.C_BOXING_SLOT_SPIN, reply);
            if (win > 0)
            {
                PushGold(s);
            }
        }
    }

    public partial class Settings
    {
        public int BoxingOneBet = 100;   // coins of one BOXING bet (the client's BoxingUI prefab data says the same)
    }
}
