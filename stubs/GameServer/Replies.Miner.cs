// The server stand-in's MINER replies: the spin (C_MINER_SLOT_SPIN), the free game (C_MINER_FREE_SPIN_REQUEST) and the
// machine's history (C_MINER_HISTORY_DATA). A screen is five reels of five cells (reel by reel, in the order the reply's
// screensymbol has them: MINERBingoScoreInfo turns them round for the client), drawn from the seeded random source:
// symbols 2 to 11 and the wild 1, which the first and last reels never show (as the client's reels draw them).
// A spin takes the bet (bet count times MinerOneBet) from the player's coins and plays stages: stage 0 is the spin, and
// while a stage wins, the mine blows open one more stage (a new screen), up to stage MinerLastStage. A stage counts the
// middle three rows of each reel (the free game all five). A way is a symbol of the first reel carried on by the same
// symbol or a wild through three or more reels from the left (each path a way); it pays the bet times its reels less 2.
// Reaching stage 3 starts the free game: MinerFreeMax free stages are drawn with the spin and kept under the spin's
// order; the free-game request plays a number of them between MinerFreeMin and MinerFreeMax, drawn then, and pays them.
// Wins go to the player's coins; the round (with its free game) goes to the machine's days and the player's game records.
// A spin may be a big win (the shared rule and the "bigwin" debug command of Replies.SlotGames.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int MinerWild = 1;
        private const int MinerLastStage = 5;
        private const int MinerFreeStage = 3;

        static void RegisterMiner()
        {
            SeatGames["MINER"].Screen = state => MinerDraw(state);
            Handlers[MessageTypeID.C_MINER_SLOT_SPIN] = MinerSpin;
            On(MessageTypeID.C_MINER_FREE_SPIN_REQUEST, MinerFreeGame);
            On(MessageTypeID.C_MINER_HISTORY_DATA, SlotHistory<SMINERHistoryDataResponse, MINERDayHistory>("MINER", false));
        }

        private static List<int> MinerDraw(State state)
        {
            List<int> screen = new List<int>();
            for (int cell = 0; cell < 25; cell++)
            {
                int reel = cell / 5;
                screen.Add(state.Random.Next(reel == 0 || reel == 4 ? MinerWild + 1 : MinerWild, 12));
            }
            return screen;
        }

        /// <summary>A stage of a new screen with its ways (on the middle three rows, on all five in the free game).</summary>
        private static MINERBingoScoreInfo MinerStage(State state, int stage, int bet)
        {
            List<int> screen = MinerDraw(state);
            Func<int, bool> open = cell => stage > MinerLastStage || Math.Abs(cell % 5 - 2) <= 1;
            MINERWayResult ways = new MINERWayResult { way = new List<MINERBingoWay>() };
            foreach (int symbol in Enumerable.Range(0, 5).Where(open).Select(c => screen[c]).Distinct())
            {
                List<List<int>> paths = Enumerable.Range(0, 5).Where(c => open(c) && screen[c] == symbol).Select(c => new List<int> { c }).ToList();
                for (int reel = 1; reel < 5; reel++)
                {
                    List<int> cells = Enumerable.Range(reel * 5, 5).Where(c => open(c) && (screen[c] == symbol || screen[c] == MinerWild)).ToList();
                    if (cells.Count == 0)
                    {
                        break;
                    }
                    paths = paths.SelectMany(p => cells.Select(c => p.Append(c).ToList())).ToList();
                }
                if (paths[0].Count >= 3)
                {
                    ways.way.AddRange(paths.Select(p => new MINERBingoWay { bingoKey = symbol + "x" + p.Count, symbolid = symbol, score = (p.Count - 2) * bet, screenidx = p }));
                }
            }
            ways.totalscore = ways.way.Sum(w => w.score);
            return new MINERBingoScoreInfo { stage = stage, screensymbol = screen, bingotype = new List<int>(), way = ways, totalscore = ways.totalscore };
        }

        private static void MinerSpin(Session s, object o)
        {
            CMINERSpinRequest r = (CMINERSpinRequest)o;
            State state = s.Server.State;
            Machine m = s.Player.Seat;
            if (m == null || m.Game != "MINER" || m.SeatId != r.getSeatid())
            {
                s.Reply(MessageTypeID.C_MINER_SLOT_SPIN, Make<SMINERSpinResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST));
                return;
            }
            long bet = (long)r.getBetcount() * state.Settings.MinerOneBet;
            if (r.getBetcount() <= 0 || bet > s.Player.Gold)
            {
                s.Reply(MessageTypeID.C_MINER_SLOT_SPIN, Make<SMINERSpinResponse>("errorCode", (int)MessageErrorCode.MONEY_NOT_ENOUGH));
                return;
            }
            Rewards.Bet(s.Server, s.Player, bet);
            s.Player.AutoSpin = r.getOption();
            PushGold(s);

            List<MINERBingoScoreInfo> stages;
            int draws = 0;
            int big = BigWinDraw(s);
            do
            {
                stages = new List<MINERBingoScoreInfo> { MinerStage(state, 0, (int)bet) };
                while (stages.Last().way.way.Count > 0 && stages.Count <= MinerLastStage)
                {
                    stages.Add(MinerStage(state, stages.Count, (int)bet));
                }
            }
            while (BigWinAgain(big, stages.Count > MinerFreeStage && s.Player.NextBonus == null ? 0 : stages[0].totalscore, ref draws) || DrawAgain(s, stages.Count > MinerFreeStage ? "free" : null, ref draws));
            int pays = BigWinPays(big, bet, stages.Sum(x => x.totalscore));
            foreach (MINERBingoScoreInfo stage in stages)
            {
                stage.way.way.ForEach(w => w.score *= pays);
                stage.way.totalscore *= pays;
                stage.totalscore = stage.way.totalscore;
            }
            bool free = stages.Count > MinerFreeStage;
            long win = stages.Sum(x => x.totalscore);
            m.Screen = ((IMinerStage)stages.Last()).getScreenList();   // in the order the seat verify shows it (MinerGameMain.SetSeatData)
            MINERDayHistory day = SlotDay<MINERDayHistory>(m.Record(bet, win, free));
            MinerOrder order = null;
            if (free)
            {
                order = new MinerOrder { Id = state.NewCode(), Machine = m, Bet = bet, Win = win };
                order.Stages = Enumerable.Range(0, state.Settings.MinerFreeMax).Select(i => MinerStage(state, MinerLastStage + 1, (int)bet)).ToList();
                s.Player.MinerOrders.Add(order);
            }
            SMINERSpinResponse reply = Make<SMINERSpinResponse>("errorCode", OK, "stages", stages, "freeStages", order == null ? null : order.Stages,
                "orderId", order == null ? null : order.Id, "freegameMin", free ? state.Settings.MinerFreeMin : 0, "freegameMax", free ? state.Settings.MinerFreeMax : 0,
                "score", win.ToString(), "unfullCount", m.Unopen[0], "history", day);
            if (free)
            {
                Rewards.PayMore(s.Server, s.Player, win);
            }
            else
            {
                Rewards.Pay(s.Server, s.Player, "MINER", m.Id, bet, win);
            }
            s.Reply(MessageTypeID.C_MINER_SLOT_SPIN, reply);
            if (win > 0)
            {
                PushGold(s);
            }
        }

        /// <summary>Plays the free game of a spin's order: a drawn number of its free stages, paid.</summary>
        private static object MinerFreeGame(Session s, object o)
        {
            CMINERFreeSpinRequest r = (CMINERFreeSpinRequest)o;
            State state = s.Server.State;
            MinerOrder order = s.Player.MinerOrders.Find(x => x.Id == r.getOrderID());
            if (order == null)
            {
                return Make<SMINERFreeSpinResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST);
            }
            s.Player.MinerOrders.Remove(order);
            int count = state.Random.Next(state.Settings.MinerFreeMin, Math.Min(r.getStages(), order.Stages.Count) + 1);
            long free = order.Stages.Take(count).Sum(x => x.totalscore);
            Day day = order.Machine.Days[0];
            day.Payout += free;
            Rewards.Pay(s.Server, s.Player, "MINER", order.Machine.Id, order.Bet, order.Win + free, order.Win);
            if (free > 0)
            {
                PushGold(s);
            }
            SMINERFreeSpinResponse reply = Make<SMINERFreeSpinResponse>("errorCode", OK, "processStages", count, "freeSpinScore", free, "fullScore", order.Win + free);
            reply.history = SlotDay<MINERDayHistory>(day);
            return reply;
        }
    }

    /// <summary>A MINER spin's free game, kept until the client asks to play it.</summary>
    public class MinerOrder
    {
        public string Id;
        public Machine Machine;
        public long Bet;
        public long Win;
        public List<MINERBingoScoreInfo> Stages;
    }

    public partial class Character
    {
        public List<MinerOrder> MinerOrders = new List<MinerOrder>();
    }

    public partial class Settings
    {
        public int MinerOneBet = 100;   // coins of one MINER bet (the client's MinerUI prefab data says the same)
        public int MinerFreeMin = 3;    // free stages a MINER free game plays, at least (the client's bomb table starts at 3)
        public int MinerFreeMax = 6;    // and at most
    }
}
