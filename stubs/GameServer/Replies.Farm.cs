// The server stand-in's FARM replies: the seat verify (SFARMDoSeatVerifyResponse), the spin (C_FARM_SLOT_SPIN), the
// apple-tree free game (C_FARM_FREE_SPIN_REQUEST) and the machine's history (C_FARM_HISTORY_DATA).
// A spin takes the bet (bet count times FarmOneBet) and plays stages. A stage draws a 5x5 screen (reel by reel, top
// cell first) of the symbols 1-10; its ways are the symbols of the first reel carried on by the same symbol through
// three or more reels from the left, one FARMBingoWay a symbol (count: its paths, screenidx: their cells), each path
// paying the bet. A stage with ways lights one more star of the energy (FarmGameMain's stage index) and the next stage
// spins; six stages with ways fill it and start the apple-tree free game. Its FarmFreeStages[1] free stages (stage 6
// on) come with the spin; the red apples the player shakes down, sent back with the reply's order id, choose how many
// of them play, at least FarmFreeStages[0] (3 and 20, as in FarmGameMain's own test reply). The stages' ways go to the
// coins with the spin, the free stages' with the tree's reply. The shared "bonus" debug command (Replies.SlotGames.cs)
// makes the next spin draw its stages again until they reach the free game.
// A spin may be a big win (the shared rule and the "bigwin" debug command of Replies.SlotGames.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int FarmEnergy = 6;

        static void RegisterFarm()
        {
            SeatGames["FARM"].Screen = FarmDraw;
            SeatGames["FARM"].Verify = (s, m) => New(typeof(SFARMDoSeatVerifyResponse), "errorCode", OK, "symbol", m.Screen, "unfull", m.Unopen[0], "useItemId", "");
            Handlers[MessageTypeID.C_FARM_SLOT_SPIN] = FarmSpin;
            Handlers[MessageTypeID.C_FARM_FREE_SPIN_REQUEST] = FarmFreeSpin;
            On(MessageTypeID.C_FARM_HISTORY_DATA, SlotHistory<SFARMHistoryDataResponse, FARMDayHistory>("FARM"));
        }

        private static List<int> FarmDraw(State state)
        {
            return Enumerable.Range(0, 25).Select(i => state.Random.Next(1, 11)).ToList();
        }

        /// <summary>The ways of a 5x5 screen, one a symbol of the first reel that runs through three or more reels.</summary>
        private static List<FARMBingoWay> FarmWays(List<int> screen, int bet)
        {
            List<FARMBingoWay> ways = new List<FARMBingoWay>();
            foreach (int symbol in screen.Take(5).Distinct())
            {
                List<int> cells = new List<int>();
                int paths = 1, reels = 0;
                for (; reels < 5; reels++)
                {
                    List<int> reel = Enumerable.Range(reels * 5, 5).Where(i => screen[i] == symbol).ToList();
                    if (reel.Count == 0)
                    {
                        break;
                    }
                    paths *= reel.Count;
                    cells.AddRange(reel);
                }
                if (reels >= 3)
                {
                    ways.Add(new FARMBingoWay { count = paths, score = paths * bet, screenidx = cells });
                }
            }
            return ways;
        }

        /// <summary>A stage: a new screen and its ways.</summary>
        private static FARMBingoScoreInfo FarmStage(State state, int index, int bet)
        {
            List<int> screen = FarmDraw(state);
            return new FARMBingoScoreInfo { stage = index, screensymbol = screen, ways = FarmWays(screen, bet) };
        }

        private static void FarmSpin(Session s, object o)
        {
            CFARMSpinRequest r = (CFARMSpinRequest)o;
            State state = s.Server.State;
            Machine m = s.Player.Seat;
            long bet = (long)r.getBetcount() * state.Settings.FarmOneBet;
            if (m == null || m.Game != "FARM" || m.SeatId != r.getSeatid())
            {
                s.Reply(MessageTypeID.C_FARM_SLOT_SPIN, Make<SFARMSpinResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST));
                return;
            }
            if (r.getBetcount() <= 0 || bet > s.Player.Gold)
            {
                s.Reply(MessageTypeID.C_FARM_SLOT_SPIN, Make<SFARMSpinResponse>("errorCode", (int)MessageErrorCode.FARM_MONEY_NOENOUGH));
                return;
            }
            Rewards.Bet(s.Server, s.Player, bet);
            s.Player.AutoSpin = r.getOption();
            PushGold(s);

            List<FARMBingoScoreInfo> stages;
            int draws = 0;
            int big = BigWinDraw(s);
            do
            {
                stages = new List<FARMBingoScoreInfo> { FarmStage(state, 0, (int)bet) };
                while (stages[stages.Count - 1].ways.Count > 0 && stages.Count < FarmEnergy)
                {
                    stages.Add(FarmStage(state, stages.Count, (int)bet));
                }
            }
            while (BigWinAgain(big, stages[stages.Count - 1].ways.Count > 0 && s.Player.NextBonus == null ? 0 : stages[0].ways.Count, ref draws) || DrawAgain(s, stages[stages.Count - 1].ways.Count > 0 ? "free" : null, ref draws));
            int pays = BigWinPays(big, bet, stages.Sum(x => x.ways.Sum(w => (long)w.score)));
            stages.ForEach(x => x.ways = FarmWays(x.screensymbol, (int)bet * pays));
            long win = stages.Sum(x => x.ways.Sum(w => (long)w.score));
            List<FARMBingoScoreInfo> free = null;
            string order = null;
            if (stages[stages.Count - 1].ways.Count > 0)
            {
                free = Enumerable.Range(FarmEnergy, state.Settings.FarmFreeStages[1]).Select(i => FarmStage(state, i, (int)bet)).ToList();
                order = state.NewCode();
                s.Player.FarmFree = new FarmFreeGame { OrderId = order, Machine = m, Bet = bet, Won = win, Stages = free };
            }
            m.Screen = stages[stages.Count - 1].screensymbol;
            Day today = m.Record(bet, win, free != null);
            if (free == null)
            {
                Rewards.Pay(s.Server, s.Player, "FARM", m.Id, bet, win);
            }
            else
            {
                Rewards.PayMore(s.Server, s.Player, win);
            }
            s.Reply(MessageTypeID.C_FARM_SLOT_SPIN, Make<SFARMSpinResponse>("errorCode", OK, "stages", stages, "freeStages", free, "orderId", order,
                "freegameMin", state.Settings.FarmFreeStages[0], "freegameMax", state.Settings.FarmFreeStages[1], "unfullCount", m.Unopen[0],
                "history", SlotDay<FARMDayHistory>(today)));
            if (win > 0)
            {
                PushGold(s);
            }
        }

        /// <summary>The tree's red apples choose how many of the free stages play (within the free game's bounds).</summary>
        private static void FarmFreeSpin(Session s, object o)
        {
            CFARMFreeSpinRequest r = (CFARMFreeSpinRequest)o;
            State state = s.Server.State;
            FarmFreeGame free = s.Player.FarmFree;
            // The reply has no error field: a request without the free game it names plays nothing.
            if (free == null || free.OrderId != r.orderID)
            {
                s.Reply(MessageTypeID.C_FARM_FREE_SPIN_REQUEST, new SFARMFreeSpinResponse());
                return;
            }
            s.Player.FarmFree = null;
            int played = Math.Clamp(r.stages, state.Settings.FarmFreeStages[0], state.Settings.FarmFreeStages[1]);
            long score = free.Stages.Take(played).Sum(x => x.ways.Sum(w => (long)w.score));
            free.Machine.Today().Payout += score;
            Rewards.Pay(s.Server, s.Player, "FARM", free.Machine.Id, free.Bet, free.Won + score, free.Won);
            s.Reply(MessageTypeID.C_FARM_FREE_SPIN_REQUEST, Make<SFARMFreeSpinResponse>("processStages", played, "freeSpinScore", score, "fullScore", free.Won + score));
            if (score > 0)
            {
                PushGold(s);
            }
        }
    }
}
