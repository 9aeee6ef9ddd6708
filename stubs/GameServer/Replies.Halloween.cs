// The server stand-in's HALLOWEEN (小瑪莉 3x3) replies: its seat-list row (its seat info class is its own), sitting
// down by the game's own message (C_SLOT_SYM3X3HALLOWEEN_DO_SEAT, answered with the seat verify), the spin
// (C_HALLOWEEN_SPIN), the machine's history (C_HALLOWEEN_HISTORYRECORD) and leaving or keeping the seat
// (C_HALLOWEEN_GAME_LEAVESEAT).
// A spin takes the bet (bet count times HalloweenOneBet, the eight lines' bets) and draws nine cells (row by row) from
// the seeded random source: symbols 1-12 in four groups of three (1-3, 4-6, 7-9, 10-12) and 13, the candy. Each of the
// eight lines of HalloweenGameMain.lineData holding three of one symbol pays the line bet times 10, three of one group
// (a mix line) times 2. A candy on the screen lights the double light of a random group at this bet; the next line won in
// a lit group pays twice and puts that light out. Nine cells of one symbol (or of one group) are the overall win, the
// machine's bonus: it pays the bet times 100 (50) in place of the lines and starts a new count of spins without one.
// Nine of a group's top symbol (3, 6, 9 or 12, the client's four jackpots) are the jackpot in place of the overall win:
// it pays the bet times HalloweenJackpotRate; one spin in HalloweenJackpotOdds draws such a screen.
// The bet and the win go through the settle step (Rewards.Bet, Rewards.Pay).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int HalloweenCandy = 13;
        private const int HalloweenLights = 4;       // one double light a group
        private const int HalloweenBets = 20;        // the bet levels (SlotMenu's bet controller goes up to 20)
        private static readonly int[][] HalloweenLines = { new[] { 6, 7, 8 }, new[] { 3, 4, 5 }, new[] { 0, 1, 2 }, new[] { 0, 3, 6 }, new[] { 1, 4, 7 }, new[] { 2, 5, 8 }, new[] { 6, 4, 2 }, new[] { 0, 4, 8 } };

        static void RegisterHalloween()
        {
            SeatGames["HALLOWEEN"] = new SeatGame
            {
                List = typeof(SDMHalloweenHallMachineDataResponse), ListId = MessageTypeID.S_HALLOWEEN_HALL_MACHINEDATA,
                Update = typeof(SDMHalloweenSeatStatChangeResponse), UpdateId = MessageTypeID.S_DM_HALLOWEEN_SEATSTATCHANGE,
                DoSeat = typeof(SDMHalloweenDoSeatResponse), DoSeatId = MessageTypeID.S_HALLOWEEN_MACHINE_SEAT,
                Screen = state => HalloweenDraw(state),
                Info = m => new Slot3X3HalloweenSeatData
                {
                    seatid = m.SeatId, machineid = m.Id, machineStat = m.Stat, nickname = m.Player == null ? "" : m.Player.Name,
                    playerGUID = m.Player == null ? "" : m.Player.Guid.ToString(), gender = m.Player != null && m.Player.Gender, gainRate = "",
                    light = new List<Slot3X3HalloweenLightStat>(), history = new Slot3X3HalloweenSimpleHistoryData { unopen_all = m.Unopen[0], history_all = m.Unopen.Skip(1).ToList() },
                },
            };
            On(MessageTypeID.C_SLOT_SYM3X3HALLOWEEN_DO_SEAT, (s, o) =>
            {
                CSlot3X3HalloweenSeatVerifyRequest r = (CSlot3X3HalloweenSeatVerifyRequest)o;
                Machine m;
                int error = TakeSeat(s, "HALLOWEEN", r.getHalltype(), r.getSeatid(), out m);
                if (error != OK)
                {
                    return Make<SSlot3X3HalloweenSeatVerifyResponse>("errorCode", error);
                }
                m.Screen ??= HalloweenDraw(s.Server.State);
                return Make<SSlot3X3HalloweenSeatVerifyResponse>("errorCode", OK, "wheels", m.Screen, "lightstats", HalloweenLightsOf(s.Server.State, m),
                    "unOverAllCount", m.Unopen[0], "eachbetmoney", s.Server.Settings.HalloweenOneBet, "useItemId", "", "jackpots", new List<string>(),
                    "gainRateDatas", new List<SGainRateData>());
            });
            Handlers[MessageTypeID.C_HALLOWEEN_SPIN] = HalloweenSpin;
            DebugCommands["halloween"] = DebugHalloween;
            On(MessageTypeID.C_HALLOWEEN_HISTORYRECORD, (s, o) =>
            {
                CSlot3X3HalloweenHistoryRecrodRequest r = (CSlot3X3HalloweenHistoryRecrodRequest)o;
                Machine m = s.Server.State.Machines("HALLOWEEN", r.getHalltype()).Find(x => x.SeatId == r.getSeatid());
                if (m == null)
                {
                    return Make<SSlot3X3HalloweenHistoryRecordResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST);
                }
                m.Today();
                // Oldest day first: the client turns the list round.
                List<HalloweenDayHistory> days = m.Days.ConvertAll(SlotDay<HalloweenDayHistory>);
                days.Reverse();
                return Make<SSlot3X3HalloweenHistoryRecordResponse>("errorCode", OK, "open_all_range", new List<int>(m.Unopen), "open_mix_range", new List<int>(m.Unopen), "list", days);
            });
            On(MessageTypeID.C_HALLOWEEN_GAME_LEAVESEAT, (s, o) =>
            {
                CSlot3X3HalloweenLeaveSeatRequest r = (CSlot3X3HalloweenLeaveSeatRequest)o;
                return Make<SSlot3X3HalloweenLeaveSeatResponse>("errorCode", Leave(s, r.getSeatid(), r.Iskeep()), "seatId", r.getSeatid());
            });
        }

        private static List<int> HalloweenDraw(State state)
        {
            return Enumerable.Range(0, 9).Select(i => state.Random.Next(1, HalloweenCandy + 1)).ToList();
        }

        /// <summary>The machine's double lights, a list a bet level (bet 1 first), each light of a group in order.</summary>
        private static List<List<Slot3X3HalloweenLightStat>> HalloweenLightsOf(State state, Machine m)
        {
            List<List<Slot3X3HalloweenLightStat>> lights;
            if (!state.HalloweenLights.TryGetValue(m, out lights))
            {
                state.HalloweenLights[m] = lights = Enumerable.Range(0, HalloweenBets)
                    .Select(b => Enumerable.Range(1, HalloweenLights).Select(t => new Slot3X3HalloweenLightStat { lightType = t, stat = false }).ToList()).ToList();
            }
            return lights;
        }

        /// <summary>The group of a symbol (1-3: 0, ..., 10-12: 3) and its mix type as the client names it ("3,2,1_MIX").</summary>
        private static int HalloweenGroup(int symbol)
        {
            return (symbol - 1) / 3;
        }

        private static string HalloweenMix(int group)
        {
            return $"{group * 3 + 3},{group * 3 + 2},{group * 3 + 1}_MIX";
        }

        private static void HalloweenSpin(Session s, object o)
        {
            CSlot3X3HalloweenSpinRequest r = (CSlot3X3HalloweenSpinRequest)o;
            State state = s.Server.State;
            Machine m = s.Player.Seat;
            if (m == null || m.Game != "HALLOWEEN" || m.SeatId != r.getSeatid())
            {
                s.Reply(MessageTypeID.C_HALLOWEEN_SPIN, Make<SSlot3X3HalloweenSpinResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST));
                return;
            }
            int betCount = r.getBetcount();
            long bet = (long)betCount * state.Settings.HalloweenOneBet;
            if (betCount <= 0 || betCount > HalloweenBets || bet > s.Player.Gold)
            {
                s.Reply(MessageTypeID.C_HALLOWEEN_SPIN, Make<SSlot3X3HalloweenSpinResponse>("errorCode", (int)MessageErrorCode.MONEY_NOT_ENOUGH));
                return;
            }
            Rewards.Bet(s.Server, s.Player, bet);
            s.Player.AutoSpin = r.getOption();
            PushGold(s);

            List<int> screen = state.HalloweenNext ?? (state.Random.Next(state.Settings.HalloweenJackpotOdds) == 0
                ? Enumerable.Repeat(3 * state.Random.Next(1, HalloweenLights + 1), 9).ToList() : HalloweenDraw(state));
            state.HalloweenNext = null;
            List<Slot3X3HalloweenLightStat> lights = HalloweenLightsOf(state, m)[betCount - 1].Select(l => new Slot3X3HalloweenLightStat { lightType = l.lightType, stat = l.stat }).ToList();
            foreach (int candy in screen.Where(x => x == HalloweenCandy))
            {
                lights[state.Random.Next(HalloweenLights)].stat = true;
            }
            long lineBet = bet / HalloweenLines.Length;
            List<Slot3X3HalloweenBingoLineData> bingos = new List<Slot3X3HalloweenBingoLineData>();
            Slot3X3HalloweenOverAllData overall = null;
            Slot3X3HalloweenJPData jackpot = null;
            List<int> plain = screen.Where(x => x != HalloweenCandy).Distinct().ToList();
            if (!screen.Contains(HalloweenCandy) && plain.Select(HalloweenGroup).Distinct().Count() == 1)
            {
                string type = plain.Count == 1 ? plain[0].ToString() : HalloweenMix(HalloweenGroup(plain[0]));
                overall = new Slot3X3HalloweenOverAllData { bingotype = type, icontype = type, score = (bet * (plain.Count == 1 ? 100 : 50)).ToString() };
                if (plain.Count == 1 && plain[0] % 3 == 0)
                {
                    // The client shows the jackpot of this type and reads its pay from the overall's score.
                    overall.score = (bet * state.Settings.HalloweenJackpotRate).ToString();
                    jackpot = new Slot3X3HalloweenJPData(type, type, overall.score, 9);
                }
            }
            else
            {
                for (int i = 0; i < HalloweenLines.Length; i++)
                {
                    List<int> cells = HalloweenLines[i].Select(c => screen[c]).ToList();
                    if (cells.Contains(HalloweenCandy) || cells.Select(HalloweenGroup).Distinct().Count() != 1)
                    {
                        continue;
                    }
                    bool same = cells.Distinct().Count() == 1;
                    Slot3X3HalloweenBingoLineData line = new Slot3X3HalloweenBingoLineData { line = (i + 1).ToString(), bingotype = same ? cells[0].ToString() : HalloweenMix(HalloweenGroup(cells[0])), score = (int)(lineBet * (same ? 10 : 2)) };
                    Slot3X3HalloweenLightStat light = lights[HalloweenGroup(cells[0])];
                    if (light.stat)
                    {
                        light.stat = false;
                        line.hasdouble = true;
                        line.doubleIcon = light.lightType;
                        line.score *= 2;
                    }
                    bingos.Add(line);
                }
            }
            HalloweenLightsOf(state, m)[betCount - 1] = lights;
            long win = overall != null ? long.Parse(overall.score) : bingos.Sum(b => (long)b.score);
            m.Screen = screen;
            HalloweenDayHistory today = SlotDay<HalloweenDayHistory>(m.Record(bet, win, overall != null));
            Rewards.Pay(s.Server, s.Player, "HALLOWEEN", m.Id, bet, win);
            s.Reply(MessageTypeID.C_HALLOWEEN_SPIN, Make<SSlot3X3HalloweenSpinResponse>("errorCode", OK, "matrices", screen, "bingos", bingos, "jackpot", jackpot, "overall", overall,
                "lightstats", lights.Select(l => new Slot3X3HalloweenLightStat { lightType = l.lightType, stat = l.stat }).ToList(), "score", (int)win,
                "unOverAllCount", m.Unopen[0], "history", today));
            if (win > 0)
            {
                PushGold(s);
            }
        }

        /// <summary>halloween overall|jackpot: the next HALLOWEEN screen is nine of one symbol (the overall win), or of a
        /// group's top symbol (the jackpot).</summary>
        private static string DebugHalloween(Session s, string[] w)
        {
            if (w.Length < 2 || w[1] != "overall" && w[1] != "jackpot")
            {
                return "error: usage: halloween overall|jackpot";
            }
            // The overall's symbol is one of the eight that are no group's top symbol.
            int symbol = w[1] == "jackpot" ? 3 * s.Server.State.Random.Next(1, HalloweenLights + 1) : s.Server.State.Random.Next(1, 9);
            symbol += w[1] == "jackpot" ? 0 : (symbol - 1) / 2;
            s.Server.State.HalloweenNext = Enumerable.Repeat(symbol, 9).ToList();
            return "halloween: the next spin draws the " + w[1] + " of " + symbol;
        }
    }
}
