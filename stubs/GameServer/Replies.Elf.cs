// The server stand-in's ELF replies: the spin (C_ELF_SLOT_SPIN) with its free games and the machine's history
// (C_ELF_HISTORY_DATA); the debug command "bonus" (Replies.SlotGames.cs) has the next spin draw until it starts them.
// A spin takes the bet (bet count times ElfOneBet) and draws a 5x3 screen (reel by reel, row 0 first) of the symbols the
// client's reels draw from, 1 to 10, with 10 the scatter and at most one scatter a reel (ElfSlotMachine keeps one a reel).
// The game's code gives no pay values, so the rules are plain: each of the 10 lines (ElfLines, a row a reel) whose first
// 3, 4 or 5 symbols from the left are alike pays the bet times that count; 3 or more scatters pay the bet times their
// count and start ElfFreeGames free games with a super symbol (1 to 9, as Elf_SuperSymbol draws). In a free game the
// lines pay as above, 3 or more scatters pay again and add ElfFreeGames games, and the super symbol, on 2 or more
// reels, covers those reels and pays every line the bet times their number. The win goes to the player's coins.
// A spin may be a big win (the shared rule and the "bigwin" debug command of Replies.SlotGames.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int ElfScatter = 10;

        /// <summary>The rows (0 to 2) of the 10 lines on the 5 reels.</summary>
        private static readonly int[][] ElfLines =
        {
            new[] { 1, 1, 1, 1, 1 }, new[] { 0, 0, 0, 0, 0 }, new[] { 2, 2, 2, 2, 2 }, new[] { 0, 1, 2, 1, 0 }, new[] { 2, 1, 0, 1, 2 },
            new[] { 0, 0, 1, 2, 2 }, new[] { 2, 2, 1, 0, 0 }, new[] { 1, 0, 0, 0, 1 }, new[] { 1, 2, 2, 2, 1 }, new[] { 1, 0, 1, 2, 1 },
        };

        static void RegisterElf()
        {
            SeatGames["ELF"].Screen = ElfDraw;
            SeatGames["ELF"].Verify = (s, m) => New(typeof(SELFDoSeatVerifyResponse), "errorCode", OK, "symbol", m.Screen, "unfull", m.Unopen[0], "useItemId", "");
            Handlers[MessageTypeID.C_ELF_SLOT_SPIN] = ElfSpin;
            On(MessageTypeID.C_ELF_HISTORY_DATA, SlotHistory<SELFHistoryDataResponse, ELFDayHistory>("ELF"));
        }

        /// <summary>A screen of 15 symbols, at most one scatter a reel.</summary>
        private static List<int> ElfDraw(State state)
        {
            List<int> screen = new List<int>();
            for (int reel = 0; reel < 5; reel++)
            {
                int scatterRow = state.Random.Next(3);
                for (int row = 0; row < 3; row++)
                {
                    screen.Add(row == scatterRow ? state.Random.Next(1, ElfScatter + 1) : state.Random.Next(1, ElfScatter));
                }
            }
            return screen;
        }

        /// <summary>The lines of a screen whose first 3 or more symbols are alike, each paying bet times that count.</summary>
        private static ELFLineResult ElfLineWins(List<int> screen, int bet)
        {
            ELFLineResult result = new ELFLineResult { lines = new List<ELFBingoLine>() };
            for (int l = 0; l < ElfLines.Length; l++)
            {
                List<int> cells = Enumerable.Range(0, 5).Select(reel => reel * 3 + ElfLines[l][reel]).ToList();
                int symbol = screen[cells[0]];
                int count = 1;
                while (count < 5 && screen[cells[count]] == symbol)
                {
                    count++;
                }
                if (symbol != ElfScatter && count >= 3)
                {
                    result.lines.Add(new ELFBingoLine { lineID = l + 1, count = count, score = bet * count, screenidx = cells });
                    result.totalscore += bet * count;
                }
            }
            return result;
        }

        private static ELFScatter ElfScatters(List<int> screen, int bet, int rounds)
        {
            List<int> cells = Enumerable.Range(0, 15).Where(i => screen[i] == ElfScatter).ToList();
            bool pays = cells.Count >= 3;
            return new ELFScatter { screenIDXs = cells, score = pays ? bet * cells.Count : 0, rounds = pays ? rounds : 0 };
        }

        private static void ElfSpin(Session s, object o)
        {
            CELFSpinRequest r = (CELFSpinRequest)o;
            State state = s.Server.State;
            Machine m = s.Player.Seat;
            if (m == null || m.Game != "ELF" || m.SeatId != r.getSeatid())
            {
                s.Reply(MessageTypeID.C_ELF_SLOT_SPIN, Make<SELFSpinResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST));
                return;
            }
            long bet = (long)r.getBetcount() * state.Settings.ElfOneBet;
            if (r.getBetcount() <= 0 || bet > s.Player.Gold)
            {
                s.Reply(MessageTypeID.C_ELF_SLOT_SPIN, Make<SELFSpinResponse>("errorCode", (int)MessageErrorCode.MONEY_NOT_ENOUGH));
                return;
            }
            Rewards.Bet(s.Server, s.Player, bet);
            s.Player.AutoSpin = r.getOption();
            PushGold(s);

            int rounds = state.Settings.ElfFreeGames;
            List<int> screen;
            ELFScatter trigger;
            int draws = 0;
            int big = BigWinDraw(s);
            do
            {
                screen = ElfDraw(state);
                trigger = ElfScatters(screen, (int)bet, rounds);
            }
            while (BigWinAgain(big, ElfLineWins(screen, (int)bet).totalscore, ref draws) || DrawAgain(s, trigger.rounds > 0 ? "free" : null, ref draws));
            ELFLineResult line = ElfLineWins(screen, (int)bet);
            ELFBonusResult bonus = null;
            if (trigger.rounds > 0)
            {
                bonus = new ELFBonusResult { bonusSymbol = trigger, superSymbol = state.Random.Next(1, ElfScatter), freeGames = new List<ELFFreeGameData>() };
                for (int left = trigger.rounds; left > 0; left--)
                {
                    List<int> free = ElfDraw(state);
                    ELFFreeGameData game = new ELFFreeGameData { screensymbol = free, line = ElfLineWins(free, (int)bet), scatter = ElfScatters(free, (int)bet, rounds) };
                    List<int> super = Enumerable.Range(0, 15).Where(i => free[i] == bonus.superSymbol).ToList();
                    int reels = super.Select(i => i / 3).Distinct().Count();
                    game.superSymbolResult = reels >= 2
                        ? new ELFSuperSymbolResult { bingoIDXs = super, score = ElfLines.Length * (int)bet * reels }
                        : new ELFSuperSymbolResult { bingoIDXs = new List<int>() };
                    left += game.scatter.rounds;
                    bonus.freeGames.Add(game);
                    bonus.totalscore += game.line.totalscore + game.scatter.score + game.superSymbolResult.score;
                }
            }
            line = ElfLineWins(screen, (int)bet * BigWinPays(big, bet, line.totalscore, bonus == null ? 0 : trigger.score + bonus.totalscore));
            long win = line.totalscore + (bonus == null ? 0 : trigger.score + bonus.totalscore);
            m.Screen = screen;
            Day today = m.Record(bet, win, bonus != null);
            Rewards.Pay(s.Server, s.Player, "ELF", m.Id, bet, win);
            s.Reply(MessageTypeID.C_ELF_SLOT_SPIN, Make<SELFSpinResponse>("errorCode", OK, "screensymbol", screen, "line", line, "bonus", bonus,
                "score", win.ToString(), "unfullCount", m.Unopen[0], "history", SlotDay<ELFDayHistory>(today)));
            if (win > 0)
            {
                PushGold(s);
            }
        }
    }

    public partial class Settings
    {
        public int ElfOneBet = 100;     // coins of one ELF bet (the client's ElfUI prefab data says the same)
        public int ElfFreeGames = 10;   // free games a start (or a new start within them) gives
    }
}
