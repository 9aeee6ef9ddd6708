// The server stand-in's BALL replies: the spin (C_BALL_SLOT_SPIN) and the machine's history (C_BALL_HISTORY_DATA).
// A spin takes the bet (bet count times BallOneBet) from the player's coins, draws a 5x3 screen (column by column,
// bottom cell first) from the seeded random source and plays it out as the client shows it: every way (a symbol of
// the first column carried on by the same symbol or a wild, 10, through three or more columns from the left) is a
// path that explodes; the cells above fall, new symbols drop in, and the new screen is looked at again. Each path
// pays the bet times the step's multiplier (the step number, at most 5, as the multiplier title of the screen
// moves); after a cascade, 3, 4 or 5 and more scatters (11) on the last screen pay 5, 10 or 15 bets, as
// Ball_GameMain.CheckScatter adds them. The game's code gives no rules for its features, so the stand-in's are plain:
// - big wild: at 1 in BallBigWild spins columns 2, 3 and 4 turn wild whole (bigwild, the only columns the client's
//   big wild covers);
// - jackpot: at 1 in BallJackpot spins the screen is fifteen Jackie Chans (1), whose 243 ways pay; the client reads
//   no jackpot field and shows such a win with its big-win banner (JPWinUI), as any round of 50 bets or more;
// - free game: a scatter on each of the five columns of the last screen (with or without a cascade) pays its scatters
//   and starts BallFreeGames free spins (bouns), screens without scatters that cascade and pay as above.
// "ball free|wild|jackpot" makes the next spin draw that feature (the free game by drawing again until it comes).
// The bet and the win go through the settle step (Rewards.Bet, Rewards.Pay).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int BallJack = 1;
        private const int BallWild = 10;
        private const int BallScatter = 11;
        private static readonly int[] BallBigWildColumns = { 2, 3, 4 };
        private static readonly string[] BallFeatures = { "free", "wild", "jackpot" };

        static void RegisterBall()
        {
            SeatGames["BALL"].Screen = state => BallDraw(state, 15);
            Handlers[MessageTypeID.C_BALL_SLOT_SPIN] = BallSpin;
            On(MessageTypeID.C_BALL_HISTORY_DATA, SlotHistory<SBALLHistoryDataResponse, BALLDayHistory>("BALL"));
            DebugCommands["ball"] = DebugBall;
        }

        private static List<int> BallDraw(State state, int count, bool scatters = true)
        {
            List<int> symbols = new List<int>();
            for (int i = 0; i < count; i++)
            {
                symbols.Add(state.Random.Next(1, (scatters ? BallScatter : BallWild) + 1));
            }
            return symbols;
        }

        /// <summary>Plays a screen out: its cascade steps, each path paying the bet times the step's multiplier, and the last screen.</summary>
        private static BALLWayResult BallCascade(State state, List<int> first, long bet, bool scatters, out List<int> last)
        {
            List<int> screen = first;
            BALLWayResult way = new BALLWayResult { bomblist = new List<BALLBombResult>() };
            for (int step = 1; ; step++)
            {
                int mul = Math.Min(step, 5);
                List<BALLBingoWay> ways = BallWays(screen, (int)bet * mul);
                if (ways.Count == 0)
                {
                    last = screen;
                    return way;
                }
                List<int> bombs = ways.SelectMany(w => w.screenidx).Distinct().OrderBy(i => i).ToList();
                List<List<int>> wheel = new List<List<int>>();
                List<int> next = new List<int>();
                for (int c = 0; c < 5; c++)
                {
                    List<int> column = Enumerable.Range(c * 3, 3).Where(i => !bombs.Contains(i)).Select(i => screen[i]).ToList();
                    wheel.Add(BallDraw(state, 3 - column.Count, scatters));
                    next.AddRange(column.Concat(wheel[c]));
                }
                way.bomblist.Add(new BALLBombResult { mul = mul, ways = ways, bombIdx = bombs, screen = next, filldata = new BALLFillSymbolDataData { wheel = wheel } });
                way.totalscore += ways.Sum(w => w.score);
                screen = next;
            }
        }

        private static void BallSpin(Session s, object o)
        {
            CBALLSpinRequest r = (CBALLSpinRequest)o;
            State state = s.Server.State;
            Machine m = s.Player.Seat;
            if (m == null || m.Game != "BALL" || m.SeatId != r.getSeatid())
            {
                s.Reply(MessageTypeID.C_BALL_SLOT_SPIN, new SBALLSpinResponse { errorCode = (int)MessageErrorCode.SEAT_NOT_EXIST });
                return;
            }
            long bet = (long)r.betcount * state.Settings.BallOneBet;
            if (r.betcount <= 0 || bet > s.Player.Gold)
            {
                s.Reply(MessageTypeID.C_BALL_SLOT_SPIN, new SBALLSpinResponse { errorCode = (int)MessageErrorCode.MONEY_NOT_ENOUGH });
                return;
            }
            Rewards.Bet(s.Server, s.Player, bet);
            s.Player.AutoSpin = r.option;
            PushGold(s);

            string want = state.BallNext;
            state.BallNext = null;
            bool jackpot = want == "jackpot" || state.Random.Next(state.Settings.BallJackpot) == 0;
            bool bigWild = want == "wild" || state.Random.Next(state.Settings.BallBigWild) == 0;
            List<int> first, screen, scatters;
            BALLWayResult way;
            int draws = 0;
            do
            {
                first = jackpot ? Enumerable.Repeat(BallJack, 15).ToList() : BallDraw(state, 15);
                if (bigWild)
                {
                    foreach (int c in BallBigWildColumns)
                    {
                        first[c * 3 - 3] = first[c * 3 - 2] = first[c * 3 - 1] = BallWild;
                    }
                }
                way = BallCascade(state, first, bet, true, out screen);
                scatters = Enumerable.Range(0, 15).Where(i => screen[i] == BallScatter).ToList();
            }
            while (want == "free" && scatters.Select(i => i / 3).Distinct().Count() < 5 && ++draws < DrawLimit);
            SBALLSpinResponse reply = new SBALLSpinResponse { errorCode = OK, screensymbol = first, way = way };
            if (bigWild)
            {
                reply.bigwild = BallBigWildColumns.ToList();
            }
            int win = way.totalscore;
            if (scatters.Select(i => i / 3).Distinct().Count() == 5)
            {
                reply.bouns = new BALLBounsResult { symbolid = BallScatter, screenidx = scatters, defreespinCount = state.Settings.BallFreeGames, freegame = new List<BALLBounsData>() };
                for (int i = 0; i < state.Settings.BallFreeGames; i++)
                {
                    List<int> free = BallDraw(state, 15, false);
                    List<int> last;
                    BALLWayResult freeWay = BallCascade(state, free, bet, false, out last);
                    reply.bouns.freegame.Add(new BALLBounsData { screen = free, wayResult = freeWay, score = freeWay.totalscore });
                    reply.bouns.totalscore += freeWay.totalscore;
                }
                win += reply.bouns.totalscore;
            }
            if ((way.bomblist.Count > 0 || reply.bouns != null) && scatters.Count >= 3)
            {
                reply.scatter = new BALLScatterResult { symbolid = BallScatter, count = scatters.Count, screenidx = scatters, score = (scatters.Count == 3 ? 5 : scatters.Count == 4 ? 10 : 15) * (int)bet };
                win += reply.scatter.score;
            }
            m.Screen = screen;
            reply.score = win.ToString();
            reply.history = SlotDay<BALLDayHistory>(m.Record(bet, win, reply.bouns != null));
            reply.unfullCount = m.Unopen[0];
            Rewards.Pay(s.Server, s.Player, "BALL", m.Id, bet, win);
            s.Reply(MessageTypeID.C_BALL_SLOT_SPIN, reply);
            if (win > 0)
            {
                PushGold(s);
            }
        }

        /// <summary>ball free|wild|jackpot: the next BALL spin starts the free game, brings the big wild or is the jackpot.</summary>
        private static string DebugBall(Session s, string[] w)
        {
            if (w.Length < 2 || Array.IndexOf(BallFeatures, w[1]) < 0)
            {
                return "error: usage: ball free|wild|jackpot";
            }
            s.Server.State.BallNext = w[1];
            return "ball: the next spin draws " + w[1];
        }

        /// <summary>The paths of a screen, each paying score.</summary>
        private static List<BALLBingoWay> BallWays(List<int> screen, int score)
        {
            List<BALLBingoWay> ways = new List<BALLBingoWay>();
            for (int first = 0; first < 3; first++)
            {
                int symbol = screen[first];
                if (symbol == BallWild || symbol == BallScatter)
                {
                    continue;
                }
                List<List<int>> paths = new List<List<int>> { new List<int> { first } };
                for (int c = 1; c < 5; c++)
                {
                    List<int> cells = Enumerable.Range(c * 3, 3).Where(i => screen[i] == symbol || screen[i] == BallWild).ToList();
                    if (cells.Count == 0)
                    {
                        break;
                    }
                    paths = paths.SelectMany(p => cells.Select(i => p.Append(i).ToList())).ToList();
                }
                if (paths[0].Count >= 3)
                {
                    ways.AddRange(paths.Select(p => new BALLBingoWay { symbolid = symbol, score = score, screenidx = p }));
                }
            }
            return ways;
        }
    }

    public partial class Settings
    {
        public int BallOneBet = 100;   // coins of one BALL bet (the client's BallUI prefab data says the same)
        public int BallBigWild = 200;  // 1 in this many spins brings the big wild
        public int BallJackpot = 1000; // 1 in this many spins is the jackpot
        public int BallFreeGames = 10; // free spins of the free game (the client shows 10, 15, 20 or 25)
    }
}
