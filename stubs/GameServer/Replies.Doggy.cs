// The server stand-in's DOGGY replies: the seat verify with its screen (SDOGGYDoSeatVerifyResponse), the spin
// (C_DOGGY_SLOT_SPIN) and the machine's history (C_DOGGY_HISTORY_DATA). A screen is five reels of 4, 3, 3, 3 and 4
// cells laid out in rows of four (20 cells: 0-3, 5-7, 9-11, 13-15, 16-19; cells 4, 8 and 12 stay 0, as the reply
// classes drop them), drawn from the seeded random source: symbols 1 to 10 (1 to 3 the dogs), the wild dog 20 on
// reels 2 to 4 and the scatter 21 on reels 1, 3 and 5, as the client's reels show them.
// A spin takes the bet (bet count times DoggyOneBet) from the player's coins, then:
// - walk: a first reel of four of one dog sends the dog across the screen, and it turns some cells into itself
//   (walkGameScreen holds the dog on the cells it turns);
// - ways: a symbol of the first reel carried on by the same symbol or the wild dog through three or more reels from
//   the left (each path a way) pays the bet times its reels less 2;
// - bonus: a scatter on each of reels 1, 3 and 5 turns the turntable: an award of its 26 (coins, or the free game,
//   or the dig) times a multiple of its 10. Coins end there; the free game plays five free spins (ways and walks as
//   above); the dig gives three dogs some coins each and lets them dig the nine holes in turn (coins, x2, or the end
//   of the dog) until no dog is left or no hole; its score is what the dogs hold at the end.
// The win goes to the player's coins; the round goes to the machine's days and the player's game records.
// A spin may be a big win (the shared rule and the "bigwin" debug command of Replies.SlotGames.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int DoggyWild = 20;
        private const int DoggyScatter = 21;
        private const int DoggyFreeGame = -1;
        private const int DoggyDig = -2;
        private const int DoggyCoins = -3;
        private static readonly int[][] DoggyReels = { new[] { 0, 1, 2, 3 }, new[] { 5, 6, 7 }, new[] { 9, 10, 11 }, new[] { 13, 14, 15 }, new[] { 16, 17, 18, 19 } };
        private static readonly int[] DoggyMultiples = { 1, 2, 1, 3, 1, 2, 5, 1, 2, 10 };

        static void RegisterDoggy()
        {
            SeatGames["DOGGY"].Screen = state => DoggyDraw(state);
            SeatGames["DOGGY"].Verify = (s, m) => New(typeof(SDOGGYDoSeatVerifyResponse), "errorCode", OK, "symbol", m.Screen, "unfull", m.Unopen[0], "useItemId", "");
            Handlers[MessageTypeID.C_DOGGY_SLOT_SPIN] = DoggySpin;
            On(MessageTypeID.C_DOGGY_HISTORY_DATA, SlotHistory<SDOGGYHistoryDataResponse, DOGGYDayHistory>("DOGGY", false));
        }

        private static List<int> DoggyDraw(State state)
        {
            List<int> screen = new List<int>(new int[20]);
            for (int reel = 0; reel < 5; reel++)
            {
                foreach (int cell in DoggyReels[reel])
                {
                    int symbol = state.Random.Next(1, 11);
                    if (reel >= 1 && reel <= 3 && state.Random.Next(20) == 0)
                    {
                        symbol = DoggyWild;
                    }
                    if (reel % 2 == 0 && state.Random.Next(12) == 0)
                    {
                        symbol = DoggyScatter;
                    }
                    screen[cell] = symbol;
                }
            }
            return screen;
        }

        /// <summary>The dog's walk over a screen whose first reel is four of one dog (null without): the cells it turns (turned on the screen given).</summary>
        private static List<int> DoggyWalk(State state, List<int> screen)
        {
            int dog = screen[0];
            if (dog < 1 || dog > 3 || DoggyReels[0].Any(c => screen[c] != dog))
            {
                return null;
            }
            List<int> walk = new List<int>(new int[20]);
            foreach (int cell in DoggyReels.Skip(1).SelectMany(r => r))
            {
                if (screen[cell] != DoggyScatter && state.Random.Next(3) == 0)
                {
                    walk[cell] = dog;
                    screen[cell] = dog;
                }
            }
            return walk;
        }

        private static DOGGYWayResult DoggyWays(List<int> screen, int bet)
        {
            DOGGYWayResult result = new DOGGYWayResult();
            foreach (int symbol in DoggyReels[0].Select(c => screen[c]).Where(x => x < DoggyWild).Distinct())
            {
                List<List<int>> paths = DoggyReels[0].Where(c => screen[c] == symbol).Select(c => new List<int> { c }).ToList();
                for (int reel = 1; reel < 5; reel++)
                {
                    List<int> cells = DoggyReels[reel].Where(c => screen[c] == symbol || screen[c] == DoggyWild).ToList();
                    if (cells.Count == 0)
                    {
                        break;
                    }
                    paths = paths.SelectMany(p => cells.Select(c => p.Append(c).ToList())).ToList();
                }
                if (paths[0].Count >= 3)
                {
                    result.ways.AddRange(paths.Select(p => new DOGGYBingoWay { bingoKey = symbol + "x" + p.Count, symbolid = symbol, score = (p.Count - 2) * bet, screenidx = p }));
                }
            }
            result.totalscore = result.ways.Sum(w => w.score);
            return result;
        }

        /// <summary>The turntable a scatter on reels 1, 3 and 5 turns (null without), with the free game or the dig it may give.</summary>
        private static DOGGYBonusResult DoggyBonus(State state, List<int> screen, int bet)
        {
            List<int> scatters = new List<int>();
            foreach (int reel in new[] { 0, 2, 4 })
            {
                int cell = DoggyReels[reel].FirstOrDefault(c => screen[c] == DoggyScatter, -1);
                if (cell < 0)
                {
                    return null;
                }
                scatters.Add(cell);
            }
            int[] coins = { 1, 2, 3, 5 };
            List<int> awards = Enumerable.Range(0, 26).Select(i => i % 6 == 0 ? DoggyFreeGame : i % 6 == 3 ? DoggyDig : coins[i % 4] * bet).ToList();
            DOGGYBonusResult bonus = new DOGGYBonusResult
            {
                symbolid = DoggyScatter, screenidx = scatters, rouletteAwards = awards, rouletteAwardIdx = state.Random.Next(awards.Count),
                rouletteScoreMultiples = DoggyMultiples.ToList(), rouletteScoreMultipleIdx = state.Random.Next(DoggyMultiples.Length),
            };
            bonus.multiple = DoggyMultiples[bonus.rouletteScoreMultipleIdx];
            int award = awards[bonus.rouletteAwardIdx];
            bonus.bonusType = award < 0 ? award : DoggyCoins;
            if (award == DoggyFreeGame)
            {
                bonus.freeGame = new DOGGYFreeGame { freeGames = new List<DOGGYFreeGameData>() };
                for (int i = 0; i < 5; i++)
                {
                    List<int> free = DoggyDraw(state);
                    List<int> walked = new List<int>(free);
                    List<int> walk = DoggyWalk(state, walked);
                    DOGGYWayResult ways = DoggyWays(walked, bet);
                    bonus.freeGame.freeGames.Add(new DOGGYFreeGameData { screen = free, walkGameScreen = walk, wayResult = ways, score = ways.totalscore });
                    bonus.freeGame.totalScore += ways.totalscore;
                }
                bonus.money = bonus.freeGame.totalScore;
            }
            else if (award == DoggyDig)
            {
                bonus.digGame = DoggyDigGame(state, bet);
                bonus.money = bonus.digGame.totalScore;
            }
            else
            {
                bonus.money = award;
            }
            bonus.totalScore = bonus.money * bonus.multiple;
            return bonus;
        }

        /// <summary>One hole's award: the end of the dog (1), x2 (3) or coins (2).</summary>
        private static DOGGYDigAwardInfo DoggyHole(State state, int bet, int money)
        {
            int draw = state.Random.Next(12);
            if (draw < 3)
            {
                return new DOGGYDigAwardInfo { awardType = 1, afterMoney = money };
            }
            if (draw < 5)
            {
                return new DOGGYDigAwardInfo { awardType = 3, multiple = 2, addMoney = money, afterMoney = money * 2 };
            }
            int add = bet * state.Random.Next(1, 6);
            return new DOGGYDigAwardInfo { awardType = 2, addMoney = add, afterMoney = money + add };
        }

        private static DOGGYDigGame DoggyDigGame(State state, int bet)
        {
            List<int> money = Enumerable.Range(0, 3).Select(i => bet * state.Random.Next(1, 4)).ToList();
            DOGGYDigGame dig = new DOGGYDigGame { playerStartMoney = new List<int>(money), digProcess = new List<DOGGYDigAwardInfo>(), leftHoles = new List<DOGGYDigAwardInfo>() };
            bool[] dead = new bool[3];
            int holes = 9;
            for (int turn = 0; holes > 0 && dead.Contains(false); turn++)
            {
                int dog = turn % 3;
                if (dead[dog])
                {
                    dig.digProcess.Add(new DOGGYDigAwardInfo { awardType = 0, afterMoney = money[dog] });
                    continue;
                }
                DOGGYDigAwardInfo hole = DoggyHole(state, bet, money[dog]);
                dead[dog] = hole.awardType == 1;
                money[dog] = hole.afterMoney;
                dig.digProcess.Add(hole);
                holes--;
            }
            for (int i = 0; i < holes; i++)
            {
                dig.leftHoles.Add(DoggyHole(state, bet, 0));
            }
            dig.finalDogsMoney = money;
            dig.totalScore = money.Sum();
            return dig;
        }

        private static void DoggySpin(Session s, object o)
        {
            CDOGGYSpinRequest r = (CDOGGYSpinRequest)o;
            State state = s.Server.State;
            Machine m = s.Player.Seat;
            if (m == null || m.Game != "DOGGY" || m.SeatId != r.getSeatid())
            {
                s.Reply(MessageTypeID.C_DOGGY_SLOT_SPIN, Make<SDOGGYSpinResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST));
                return;
            }
            long bet = (long)r.getBetcount() * state.Settings.DoggyOneBet;
            if (r.getBetcount() <= 0 || bet > s.Player.Gold)
            {
                s.Reply(MessageTypeID.C_DOGGY_SLOT_SPIN, Make<SDOGGYSpinResponse>("errorCode", (int)MessageErrorCode.MONEY_NOT_ENOUGH));
                return;
            }
            Rewards.Bet(s.Server, s.Player, bet);
            s.Player.AutoSpin = r.getOption();
            PushGold(s);

            List<int> screen, walked, walk;
            DOGGYBonusResult bonus;
            int draws = 0;
            int big = BigWinDraw(s);
            do
            {
                screen = DoggyDraw(state);
                walked = new List<int>(screen);
                walk = DoggyWalk(state, walked);
                bonus = DoggyBonus(state, screen, (int)bet);
            }
            while (BigWinAgain(big, DoggyWays(walked, (int)bet).totalscore, ref draws)
                || DrawAgain(s, bonus == null ? null : bonus.freeGame != null ? "free" : bonus.digGame != null ? "dig" : "coins", ref draws));
            DOGGYWayResult ways = DoggyWays(walked, (int)bet);
            ways = DoggyWays(walked, (int)bet * BigWinPays(big, bet, ways.totalscore, bonus == null ? 0 : bonus.totalScore));
            long win = ways.totalscore + (bonus == null ? 0 : bonus.totalScore);
            m.Screen = walked;
            SDOGGYSpinResponse reply = Make<SDOGGYSpinResponse>("errorCode", OK, "screenSymbol", screen, "walkGameScreen", walk ?? new List<int>(new int[20]),
                "wayResult", ways, "bouns", bonus, "score", win.ToString());
            reply.setHistory(SlotDay<DOGGYDayHistory>(m.Record(bet, win, bonus != null)));
            reply.setUnfullCount(m.Unopen[0]);
            Rewards.Pay(s.Server, s.Player, "DOGGY", m.Id, bet, win);
            s.Reply(MessageTypeID.C_DOGGY_SLOT_SPIN, reply);
            if (win > 0)
            {
                PushGold(s);
            }
        }
    }

    public partial class Settings
    {
        public int DoggyOneBet = 100;   // coins of one DOGGY bet (the client's DoggyUI prefab data says the same)
    }
}
