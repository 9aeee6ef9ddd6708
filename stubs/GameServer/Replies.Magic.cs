// The server stand-in's MAGIC replies: the spin (C_MAGIC_SLOT_SPIN) and the machine's history (C_MAGIC_HISTORY_DATA).
// A spin takes the bet (bet count times MagicOneBet) and draws a 5x3 screen (row by row, top row first, as the client's
// Response reads it) from the seeded random source: the reels 0, 2 and 4 hold the symbols 0 to 9, the wild 12 and the
// staff 10; the reels 1 and 3 hold 0 to 9, 12 and the witch 11, or now and then a whole column of the column wild 13,
// which the client mirrors onto the other of the two reels (so both count as wild). The lines are the 25 row patterns
// of MagicLines; a line pays from the leftmost reel three or more of one symbol (0 to 9, wilds standing in), the bet
// times (count - 2). The staff on the reels 0, 2 and 4 starts one of the witch's rounds B, C or D, the witch on the
// reels 1 and 3 (without those staffs) the wand round A, each with the data its client class plays; every amount is a
// number of one-bets (MagicOneBet) drawn from the seeded random source, as set out at each round. "magic bonus A|B|C|D"
// (a debug command) makes the player's next MAGIC spin start that round.
// A spin may be a big win (the shared rule and the "bigwin" debug command of Replies.SlotGames.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int MagicStaff = 10;
        private const int MagicWitch = 11;
        private const int MagicWild = 12;
        private const int MagicColumnWild = 13;

        /// <summary>
        /// The 25 lines, each a row (0 top) per reel: the three straight rows, then the patterns that move at most one row
        /// between neighbouring reels, fewest moves first.
        /// </summary>
        private static readonly List<int[]> MagicLines = Enumerable.Range(0, 243)
            .Select(n => new[] { n / 81 % 3, n / 27 % 3, n / 9 % 3, n / 3 % 3, n % 3 })
            .Where(p => Enumerable.Range(0, 4).All(i => Math.Abs(p[i] - p[i + 1]) <= 1))
            .OrderBy(p => Enumerable.Range(0, 4).Count(i => p[i] != p[i + 1])).ThenBy(p => p[0] == 1 ? 0 : p[0] == 0 ? 1 : 2)
            .Take(25).ToList();

        static void RegisterMagic()
        {
            SeatGames["MAGIC"].Screen = state => MagicDraw(state);
            Handlers[MessageTypeID.C_MAGIC_SLOT_SPIN] = MagicSpin;
            On(MessageTypeID.C_MAGIC_HISTORY_DATA, SlotHistory<SMAGICHistoryDataResponse, MAGICDayHistory>("MAGIC"));
            DebugCommands["magic"] = (s, w) =>
            {
                if (w.Length < 3 || w[1] != "bonus" || !"ABCD".Contains(w[2].ToUpperInvariant()) || w[2].Length != 1)
                {
                    return "error: usage: magic bonus A|B|C|D";
                }
                s.Player.MagicBonus = w[2].ToUpperInvariant()[0];
                return "magic: the next spin starts bonus " + s.Player.MagicBonus;
            };
        }

        /// <summary>A screen: 15 symbols, row by row from the top.</summary>
        private static List<int> MagicDraw(State state)
        {
            int[] screen = new int[15];
            for (int c = 0; c < 5; c++)
            {
                bool odd = c % 2 == 1;
                bool column = odd && state.Random.Next(20) == 0;
                for (int r = 0; r < 3; r++)
                {
                    int symbol = state.Random.Next(12);
                    screen[r * 5 + c] = column ? MagicColumnWild : symbol < 10 ? symbol : symbol == 10 ? MagicWild : odd ? MagicWitch : MagicStaff;
                }
            }
            return screen.ToList();
        }

        /// <summary>The cells of a screen that count as wild: the wilds, and both middle reels if either is a column wild.</summary>
        private static HashSet<int> MagicWilds(List<int> screen, IEnumerable<int> more)
        {
            HashSet<int> wilds = new HashSet<int>(Enumerable.Range(0, 15).Where(i => screen[i] == MagicWild).Concat(more));
            if (Enumerable.Range(0, 3).All(r => screen[r * 5 + 1] == MagicColumnWild) || Enumerable.Range(0, 3).All(r => screen[r * 5 + 3] == MagicColumnWild))
            {
                wilds.UnionWith(new[] { 1, 6, 11, 3, 8, 13 });
            }
            return wilds;
        }

        /// <summary>The winning lines of a screen: three or more of one symbol from the leftmost reel, each paying bet × (count - 2).</summary>
        private static MAGICLineResult MagicLinesOf(List<int> screen, HashSet<int> wilds, long bet)
        {
            MAGICLineResult result = new MAGICLineResult { lines = new List<MAGICBingoLine>() };
            for (int id = 1; id <= MagicLines.Count; id++)
            {
                List<int> cells = Enumerable.Range(0, 5).Select(c => MagicLines[id - 1][c] * 5 + c).ToList();
                int symbol = cells.Select(i => wilds.Contains(i) ? -1 : screen[i]).FirstOrDefault(x => x >= 0, MagicWild);
                if (symbol >= MagicStaff && symbol != MagicWild)
                {
                    continue;
                }
                int count = cells.TakeWhile(i => wilds.Contains(i) || screen[i] == symbol).Count();
                if (count < 3)
                {
                    continue;
                }
                int score = (int)bet * (count - 2);
                result.lines.Add(new MAGICBingoLine
                {
                    lineid = id, bingoKey = string.Concat(MagicLines[id - 1]), symbolid = symbol, count = count, score = score, screenidx = cells.Take(count).ToList(),
                });
                result.totalscore += score;
            }
            return result;
        }

        private static void MagicSpin(Session s, object o)
        {
            CMAGICSpinRequest r = (CMAGICSpinRequest)o;
            State state = s.Server.State;
            Machine m = s.Player.Seat;
            if (m == null || m.Game != "MAGIC" || m.SeatId != r.getSeatid())
            {
                s.Reply(MessageTypeID.C_MAGIC_SLOT_SPIN, Make<SMAGICSpinResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST));
                return;
            }
            int one = state.Settings.MagicOneBet;
            long bet = (long)r.getBetcount() * one;
            if (r.getBetcount() <= 0 || bet > s.Player.Gold)
            {
                s.Reply(MessageTypeID.C_MAGIC_SLOT_SPIN, Make<SMAGICSpinResponse>("errorCode", (int)MessageErrorCode.MONEY_NOT_ENOUGH));
                return;
            }
            Rewards.Bet(s.Server, s.Player, bet);
            s.Player.AutoSpin = r.getOption();
            PushGold(s);

            List<int> screen;
            int big = BigWinDraw(s);
            int draws = 0;
            do
            {
                screen = MagicDraw(state);
            }
            while (BigWinAgain(big, MagicLinesOf(screen, MagicWilds(screen, new int[0]), bet).totalscore, ref draws));
            char forced = s.Player.MagicBonus;
            s.Player.MagicBonus = '\0';
            // A forced round puts its symbols on the screen: a staff on each even reel, or a witch on each middle reel.
            foreach (int c in forced == 'A' ? new[] { 1, 3 } : forced != '\0' ? new[] { 0, 2, 4 } : new int[0])
            {
                for (int i = 0; i < 3; i++)
                {
                    if (screen[i * 5 + c] >= MagicStaff)
                    {
                        screen[i * 5 + c] = state.Random.Next(10);
                    }
                }
                screen[state.Random.Next(3) * 5 + c] = forced == 'A' ? MagicWitch : MagicStaff;
            }
            MAGICLineResult lines = MagicLinesOf(screen, MagicWilds(screen, new int[0]), bet);
            int win = lines.totalscore;

            List<int> staffs = Enumerable.Range(0, 15).Where(i => screen[i] == MagicStaff).ToList();
            List<int> witches = Enumerable.Range(0, 15).Where(i => screen[i] == MagicWitch).ToList();
            bool witchRound = forced != '\0' ? forced != 'A' : new[] { 0, 2, 4 }.All(c => staffs.Any(i => i % 5 == c));
            bool wandRound = forced != '\0' ? forced == 'A' : !witchRound && new[] { 1, 3 }.All(c => witches.Any(i => i % 5 == c));
            MAGICBounsResult bonus = null;
            if (witchRound || wandRound)
            {
                int type = wandRound ? MAGICBonusGameType.bonusA : forced != '\0' ? forced - 'A' + 1 : 2 + state.Random.Next(3);
                bonus = new MAGICBounsResult { bonusType = type, symbolid = wandRound ? MagicWitch : MagicStaff, screenidx = wandRound ? witches : staffs };
                if (type == MAGICBonusGameType.bonusA)
                {
                    bonus.bonusA = MagicBonusA(state, bet);
                    bonus.totalscore = bonus.bonusA.getLineResult().totalscore;
                }
                else if (type == MAGICBonusGameType.bonusB)
                {
                    bonus.bonusB = MagicBonusB(state, r.getBetcount(), one);
                    bonus.totalscore = bonus.bonusB.getTotalScore();
                }
                else if (type == MAGICBonusGameType.bonusC)
                {
                    bonus.bonusC = MagicBonusC(state, r.getBetcount(), one);
                    bonus.totalscore = bonus.bonusC.getTotalScore();
                }
                else
                {
                    bonus.bonusD = MagicBonusD(state, r.getBetcount(), one);
                    bonus.totalscore = bonus.bonusD.getTotalScore();
                }
                win += bonus.totalscore;
            }
            lines = MagicLinesOf(screen, MagicWilds(screen, new int[0]), bet * BigWinPays(big, bet, lines.totalscore, win - lines.totalscore));
            win = lines.totalscore + (bonus == null ? 0 : bonus.totalscore);
            m.Screen = screen;
            Day today = m.Record(bet, win, bonus != null);
            Rewards.Pay(s.Server, s.Player, "MAGIC", m.Id, bet, win);
            s.Reply(MessageTypeID.C_MAGIC_SLOT_SPIN, Make<SMAGICSpinResponse>("errorCode", OK, "screensymbol", screen, "line", lines, "bouns", bonus,
                "score", win.ToString(), "unfullCount", m.Unopen[0], "history", SlotDay<MAGICDayHistory>(today)));
            if (win > 0)
            {
                PushGold(s);
            }
        }

        /// <summary>Round A, the wand: the reels spin again, the witch turns 3 to 8 cells wild, and the new screen's lines pay.</summary>
        private static MAGICBonusAData MagicBonusA(State state, long bet)
        {
            List<int> screen = MagicDraw(state).Select(x => x > MagicWild ? MagicWild : x).ToList();
            List<int> cover = Enumerable.Range(0, 15).OrderBy(i => state.Random.Next()).Take(3 + state.Random.Next(6)).OrderBy(i => i).ToList();
            MAGICBonusAData a = new MAGICBonusAData();
            a.setScreen(screen);
            a.setWild(Enumerable.Range(0, 15).Where(i => screen[i] == MagicWild).ToList());
            a.setBonusWildIdxList(cover);
            a.setLineResult(MagicLinesOf(screen, MagicWilds(screen, cover), bet));
            return a;
        }

        /// <summary>Round B, the crystal balls: five balls of 1 to 10 one-bets; the chosen one pays its amount times the bet count.</summary>
        private static MAGICBonusBData MagicBonusB(State state, int betcount, int one)
        {
            List<int> moneys = Enumerable.Range(1, 10).OrderBy(i => state.Random.Next()).Take(5).Select(k => k * one).ToList();
            MAGICBonusBData b = new MAGICBonusBData();
            b.setSelectMoney(moneys[0]);
            b.setOtherMoneys(moneys.Skip(1).ToList());
            b.setTotalScore(moneys[0] * betcount);
            return b;
        }

        /// <summary>
        /// Round C, the pot: one to three rounds of five herbs (the chosen one worth 1 to 5 one-bets, the others 0 to 5),
        /// then one of three chests (a multiplier of 2, 3 or 5, or 1 to 5 one-bets) or, one time in three, the pot bursts
        /// on the last herb. The herbs' sum times the chest's multiplier (or plus its amount) times the bet count pays.
        /// </summary>
        private static MAGICBonusCData MagicBonusC(State state, int betcount, int one)
        {
            int rounds = 1 + state.Random.Next(3);
            bool burst = state.Random.Next(3) == 0;
            List<MAGICBonusCResult> results = new List<MAGICBonusCResult>();
            int sum = 0;
            for (int i = 0; i < rounds; i++)
            {
                MAGICBonusCResult herb = new MAGICBonusCResult();
                herb.setSelectMoney(burst && i == rounds - 1 ? 0 : (1 + state.Random.Next(5)) * one);
                herb.setOtherMoneys(Enumerable.Range(0, 4).Select(k => state.Random.Next(6) * one).ToList());
                sum += herb.getSelectMoney();
                results.Add(herb);
            }
            MAGICBonusCData c = new MAGICBonusCData();
            c.setResultList(results);
            if (burst)
            {
                c.setTotalScore(sum * betcount);
                return c;
            }
            List<MAGICBonusCFinalResult> chests = Enumerable.Range(0, 3).Select(k =>
            {
                MAGICBonusCFinalResult chest = new MAGICBonusCFinalResult();
                bool multiple = state.Random.Next(2) == 0;
                chest.setMultiple(multiple);
                chest.setValue(multiple ? new[] { 2, 3, 5 }[state.Random.Next(3)] : (1 + state.Random.Next(5)) * one);
                return chest;
            }).ToList();
            c.setFinalSelect(chests[0]);
            c.setFinalOtherList(chests.Skip(1).ToList());
            c.setTotalScore((chests[0].isMultiple() ? sum * chests[0].getValue() : sum + chests[0].getValue()) * betcount);
            return c;
        }

        /// <summary>
        /// Round D, the secret room: three multipliers (2 to 9, rising) and nine boxes, picked until one holds a prize (1 to 10
        /// one-bets); before it the picks may find up to three multipliers (-1, each taking the next) and empty boxes (0);
        /// the boxes left are shown after. The prize times the last multiplier found times the bet count pays.
        /// </summary>
        private static MAGICBonusDData MagicBonusD(State state, int betcount, int one)
        {
            List<int> multiples = Enumerable.Range(2, 8).OrderBy(i => state.Random.Next()).Take(3).OrderBy(i => i).ToList();
            int found = state.Random.Next(4);
            List<int> picks = Enumerable.Repeat(-1, found).Concat(Enumerable.Repeat(0, state.Random.Next(3))).OrderBy(i => state.Random.Next()).ToList();
            int prize = (1 + state.Random.Next(10)) * one;
            picks.Add(prize);
            List<int> rest = new List<int>();
            while (picks.Count + rest.Count < 9)
            {
                int k = state.Random.Next(4);
                rest.Add(k == 0 ? -1 : k == 1 ? 0 : (1 + state.Random.Next(10)) * one);
            }
            MAGICBonusDData d = new MAGICBonusDData();
            d.setMultipleList(multiples);
            d.setResultList(picks.Concat(rest).ToList());
            d.setTotalScore(prize * (found > 0 ? multiples[found - 1] : 1) * betcount);
            return d;
        }
    }

    public partial class Character
    {
        public char MagicBonus;    // the round the next MAGIC spin starts ('A' to 'D', by the debug command), else '\0'
    }

    public partial class Settings
    {
        public int MagicOneBet = 126;   // coins of one MAGIC bet (the client's MagicUI prefab data says the same)
    }
}
