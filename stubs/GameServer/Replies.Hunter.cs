// The server stand-in's HUNTER replies: the seat verify (SHUNTERDoSeatVerifyResponse, with the bet and the wheels'
// respin prices), the spin (C_HUNTER_SLOT_SPIN) and the machine's history (C_HUNTER_HISTORY_DATA).
// A screen is 5 wheels of 3 symbols (wheel by wheel), drawn from the seeded random source: symbols 0 to 7, the wild
// (8) and the scatter (9), as the sprites of the client's DropSlotMachine. A spin takes the bet (bet count times
// HunterOneBet); a respin of one wheel (spinWheelType 0 to 4) takes that wheel's price offered after the last spin and
// draws that wheel again. Every way (a symbol of the first wheel carried on by the same symbol or a wild through three
// or more wheels from the left) pays the bet; 3 or more scatters pay the bet per scatter and start HunterFreeGames free
// games, whose wins count three times (the client shows them as "n X3"); 3 or more scatters in a free game add
// HunterFreeGames more (up to HunterMaxFreeGames in all). After a spin without free games each wheel may be spun again
// for the bet. The debug command "hunter bonus" puts three scatters on the player's next HUNTER screen.
// After a spin the other players in the lobby hear of the machine's spins since its last bonus (SDM_HUNTER_ASYNC_HISTORYDATA).
// A spin may be a big win (the shared rule and the "bigwin" debug command of Replies.SlotGames.cs).
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int HunterWild = 8;
        private const int HunterScatter = 9;
        private const int HunterWheels = 5;

        static void RegisterHunter()
        {
            SeatGames["HUNTER"].Screen = state => HunterDraw(state, HunterWheels * 3);
            SeatGames["HUNTER"].Verify = (s, m) =>
            {
                HunterSeat h = s.Server.State.Hunter(m);
                // Another player's bet and respins are not handed on with the machine.
                if (h.Player != s.Player)
                {
                    h.Player = s.Player;
                    h.BetCount = 0;
                    h.Offer = null;
                }
                return New(typeof(SHUNTERDoSeatVerifyResponse), "errorCode", OK, "symbol", m.Screen, "unfull", m.Unopen[0], "useItemId", "",
                    "betCount", h.BetCount, "wheelBetMoney", h.Offer == null ? null : new List<int>(h.Offer));
            };
            Handlers[MessageTypeID.C_HUNTER_SLOT_SPIN] = HunterSpin;
            On(MessageTypeID.C_HUNTER_HISTORY_DATA, SlotHistory<SHUNTERHistoryDataResponse, HUNTERDayHistory>("HUNTER"));
            DebugCommands["hunter"] = (s, w) =>
            {
                if (w.Length != 2 || w[1] != "bonus")
                {
                    return "error: usage: hunter bonus";
                }
                s.Player.HunterBonus = true;
                return "hunter: the next spin starts the free games";
            };
        }

        private static List<int> HunterDraw(State state, int count)
        {
            List<int> symbols = new List<int>();
            for (int i = 0; i < count; i++)
            {
                symbols.Add(state.Random.Next(0, HunterScatter + 1));
            }
            return symbols;
        }

        private static void HunterSpin(Session s, object o)
        {
            CHUNTERSpinRequest r = (CHUNTERSpinRequest)o;
            State state = s.Server.State;
            Machine m = s.Player.Seat;
            if (m == null || m.Game != "HUNTER" || m.SeatId != r.getSeatid())
            {
                s.Reply(MessageTypeID.C_HUNTER_SLOT_SPIN, Make<SHUNTERSpinResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST));
                return;
            }
            HunterSeat h = state.Hunter(m);
            int betcount = RequestField<int>(r, "betcount");
            int wheel = RequestField<int>(r, "spinWheelType");
            int unit = betcount * state.Settings.HunterOneBet;
            // A wheel's respin is had only as offered after the last spin, at that spin's bet.
            if (wheel >= 0 && (h.Offer == null || wheel >= HunterWheels || betcount != h.BetCount || m.Screen == null))
            {
                s.Reply(MessageTypeID.C_HUNTER_SLOT_SPIN, Make<SHUNTERSpinResponse>("errorCode", (int)MessageErrorCode.INVALID_PARAM));
                return;
            }
            long bet = wheel >= 0 ? h.Offer[wheel] : unit;
            if (betcount <= 0 || bet > s.Player.Gold)
            {
                s.Reply(MessageTypeID.C_HUNTER_SLOT_SPIN, Make<SHUNTERSpinResponse>("errorCode", (int)MessageErrorCode.MONEY_NOT_ENOUGH));
                return;
            }
            Rewards.Bet(s.Server, s.Player, bet);
            s.Player.AutoSpin = RequestField<object>(r, "option");
            PushGold(s);

            List<int> screen;
            int big = wheel >= 0 ? 0 : BigWinDraw(s);
            if (wheel >= 0)
            {
                screen = new List<int>(m.Screen);
                List<int> again = HunterDraw(state, 3);
                for (int i = 0; i < 3; i++)
                {
                    screen[wheel * 3 + i] = again[i];
                }
            }
            else
            {
                int draws = 0;
                do
                {
                    screen = HunterDraw(state, HunterWheels * 3);
                }
                while (BigWinAgain(big, HunterWays(screen, unit, 1).totalscore, ref draws));
            }
            if (s.Player.HunterBonus)
            {
                s.Player.HunterBonus = false;
                List<int> cells = Enumerable.Range(0, screen.Count).Where(i => screen[i] != HunterScatter).ToList();
                for (int n = screen.Count(x => x == HunterScatter); n < 3; n++)
                {
                    int i = cells[state.Random.Next(cells.Count)];
                    cells.Remove(i);
                    screen[i] = HunterScatter;
                }
            }

            SHUNTERSpinResponse reply = new SHUNTERSpinResponse();
            reply.setErrorCode(OK);
            reply.setScreensymbol(screen);
            reply.setWay(HunterWays(screen, unit, 1));
            int win = reply.getWay().totalscore;
            HUNTERScatterResult scatter = HunterScatters(screen, unit, 1);
            if (scatter != null)
            {
                reply.setScatter(scatter);
                win += scatter.score;
                reply.setBouns(HunterFreeGames(state, unit));
                win += reply.getBouns().totalScore;
            }
            win -= reply.getWay().totalscore;
            reply.setWay(HunterWays(screen, unit, BigWinPays(big, bet, reply.getWay().totalscore, win)));
            win += reply.getWay().totalscore;
            bool bonus = reply.getBouns() != null;
            h.BetCount = betcount;
            h.Offer = bonus ? null : Enumerable.Repeat(unit, HunterWheels).ToList();
            reply.setWheelBetMoney(h.Offer == null ? null : new List<int>(h.Offer));
            m.Screen = screen;
            reply.setScore(win.ToString());
            reply.setHistory(SlotDay<HUNTERDayHistory>(m.Record(bet, win, bonus)));
            reply.setUnfullCount(m.Unopen[0]);
            Rewards.Pay(s.Server, s.Player, "HUNTER", m.Id, bet, win);
            PushUnopen(s, m, typeof(SHUNTERAsyncSimpeHistoryResponse), MessageTypeID.SDM_HUNTER_ASYNC_HISTORYDATA);
            s.Reply(MessageTypeID.C_HUNTER_SLOT_SPIN, reply);
            if (win > 0)
            {
                PushGold(s);
            }
        }

        /// <summary>The free games that scatters start: each a new screen whose wins count three times; scatters add more.</summary>
        private static HUNTERBonusResult HunterFreeGames(State state, int unit)
        {
            HUNTERBonusResult bonus = new HUNTERBonusResult { defaultReSpinCount = state.Settings.HunterFreeGames, freeGames = new List<HUNTERBonusData>() };
            for (int left = bonus.defaultReSpinCount; left > 0; left--)
            {
                List<int> screen = HunterDraw(state, HunterWheels * 3);
                HUNTERBonusData game = new HUNTERBonusData { screensymbol = screen, wayResult = HunterWays(screen, unit, 3), scatter = HunterScatters(screen, unit, 3) };
                if (game.scatter != null)
                {
                    game.retriggerCount = System.Math.Min(state.Settings.HunterFreeGames, state.Settings.HunterMaxFreeGames - bonus.freeGames.Count - left);
                    left += game.retriggerCount;
                    bonus.totalScore += game.scatter.score;
                }
                bonus.totalScore += game.wayResult.totalscore;
                bonus.freeGames.Add(game);
            }
            return bonus;
        }

        /// <summary>3 or more scatters: the bet per scatter, times mul (null: fewer).</summary>
        private static HUNTERScatterResult HunterScatters(List<int> screen, int unit, int mul)
        {
            List<int> cells = Enumerable.Range(0, screen.Count).Where(i => screen[i] == HunterScatter).ToList();
            return cells.Count < 3 ? null : new HUNTERScatterResult { score = unit * cells.Count * mul, screenidx = cells };
        }

        /// <summary>The ways of a screen, each paying the bet times mul.</summary>
        private static HUNTERWayResult HunterWays(List<int> screen, int unit, int mul)
        {
            HUNTERWayResult result = new HUNTERWayResult { way = new List<HUNTERBingoWay>() };
            foreach (int symbol in screen.Take(3).Distinct())
            {
                if (symbol == HunterWild || symbol == HunterScatter)
                {
                    continue;
                }
                List<List<int>> paths = Enumerable.Range(0, 3).Where(i => screen[i] == symbol).Select(i => new List<int> { i }).ToList();
                for (int c = 1; c < HunterWheels; c++)
                {
                    List<int> cells = Enumerable.Range(c * 3, 3).Where(i => screen[i] == symbol || screen[i] == HunterWild).ToList();
                    if (cells.Count == 0)
                    {
                        break;
                    }
                    paths = paths.SelectMany(p => cells.Select(i => p.Append(i).ToList())).ToList();
                }
                if (paths[0].Count >= 3)
                {
                    result.way.AddRange(paths.Select(p => new HUNTERBingoWay { symbolid = symbol, score = unit * mul, screenidx = p }));
                }
            }
            result.totalscore = result.way.Sum(w => w.score);
            return result;
        }

        /// <summary>A field of a request (the spin requests have no getters).</summary>
        private static T RequestField<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).GetValue(o);
        }

        /// <summary>
        /// Tells the other players in the lobby a machine's spins since its last bonus after a spin (the seat list's
        /// async history, S<G>AsyncSimpeHistoryResponse with the machine's seat info).
        /// </summary>
        private static void PushUnopen(Session from, Machine m, System.Type reply, MessageTypeID id)
        {
            object msg = New(reply, "errorCode", OK, "seatList", SeatInfos(SeatGames[m.Game], new[] { m }));
            foreach (Session other in from.Server.Sessions())
            {
                if (other != from && other.Player != null)
                {
                    other.Send(id, msg);
                }
            }
        }
    }

    public partial class Settings
    {
        public int HunterOneBet = 100;        // coins of one HUNTER bet (the client's HunterUI prefab data says the same)
        public int HunterFreeGames = 5;       // free games that 3 or more scatters start (or add in a free game)
        public int HunterMaxFreeGames = 20;   // free games of one bonus at most
    }
}
