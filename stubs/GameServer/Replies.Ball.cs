// The server stand-in's BALL replies: the spin (C_BALL_SLOT_SPIN) and the machine's history (C_BALL_HISTORY_DATA).
// A spin takes the bet (bet count times BallOneBet) from the player's coins, draws a 5x3 screen (column by column,
// bottom cell first) from the seeded random source and plays it out as the client shows it: every way (a symbol of
// the first column carried on by the same symbol or a wild, 10, through three or more columns from the left) is a
// path that explodes; the cells above fall, new symbols drop in, and the new screen is looked at again. Each path
// pays the bet times the step's multiplier (the step number, at most 5, as the multiplier title of the screen
// moves); after a cascade, 3, 4 or 5 and more scatters (11) on the last screen pay 5, 10 or 15 bets, as
// Ball_GameMain.CheckScatter adds them. The bet and the win go through the settle step (Rewards.Bet, Rewards.Pay).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int BallWild = 10;
        private const int BallScatter = 11;

        static void RegisterBall()
        {
            SeatGames["BALL"].Screen = state => BallDraw(state, 15);
            Handlers[MessageTypeID.C_BALL_SLOT_SPIN] = BallSpin;
            On(MessageTypeID.C_BALL_HISTORY_DATA, SlotHistory<SBALLHistoryDataResponse, BALLDayHistory>("BALL"));
        }

        private static List<int> BallDraw(State state, int count)
        {
            List<int> symbols = new List<int>();
            for (int i = 0; i < count; i++)
            {
                symbols.Add(state.Random.Next(1, BallScatter + 1));
            }
            return symbols;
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

            List<int> screen = BallDraw(state, 15);
            SBALLSpinResponse reply = new SBALLSpinResponse { errorCode = OK, screensymbol = screen, way = new BALLWayResult { bomblist = new List<BALLBombResult>() } };
            for (int step = 1; ; step++)
            {
                int mul = Math.Min(step, 5);
                List<BALLBingoWay> ways = BallWays(screen, (int)bet * mul);
                if (ways.Count == 0)
                {
                    break;
                }
                List<int> bombs = ways.SelectMany(w => w.screenidx).Distinct().OrderBy(i => i).ToList();
                List<List<int>> wheel = new List<List<int>>();
                List<int> next = new List<int>();
                for (int c = 0; c < 5; c++)
                {
                    List<int> column = Enumerable.Range(c * 3, 3).Where(i => !bombs.Contains(i)).Select(i => screen[i]).ToList();
                    wheel.Add(BallDraw(state, 3 - column.Count));
                    next.AddRange(column.Concat(wheel[c]));
                }
                reply.way.bomblist.Add(new BALLBombResult { mul = mul, ways = ways, bombIdx = bombs, screen = next, filldata = new BALLFillSymbolDataData { wheel = wheel } });
                reply.way.totalscore += ways.Sum(w => w.score);
                screen = next;
            }
            int win = reply.way.totalscore;
            List<int> scatters = Enumerable.Range(0, 15).Where(i => screen[i] == BallScatter).ToList();
            if (reply.way.bomblist.Count > 0 && scatters.Count >= 3)
            {
                reply.scatter = new BALLScatterResult { symbolid = BallScatter, count = scatters.Count, screenidx = scatters, score = (scatters.Count == 3 ? 5 : scatters.Count == 4 ? 10 : 15) * (int)bet };
                win += reply.scatter.score;
            }
            m.Screen = screen;
            reply.score = win.ToString();
            reply.history = SlotDay<BALLDayHistory>(m.Record(bet, win, false));
            reply.unfullCount = m.Unopen[0];
            Rewards.Pay(s.Server, s.Player, "BALL", m.Id, bet, win);
            s.Reply(MessageTypeID.C_BALL_SLOT_SPIN, reply);
            if (win > 0)
            {
                PushGold(s);
            }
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
    }
}
