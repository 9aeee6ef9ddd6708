// The server stand-in's SGJS (Sango) replies: its hall list and seat pushes (its seat classes are its own), sitting down
// by its own message (C_SLOT_COMMON_GAMELOBBY_DO_SEAT, answered with the seat verify), the spin (C_SGJS_SPIN_REQUEST),
// its three bonus rounds, the machine's history (C_SGJS_GAME_HISTORY_RECORD_REQUEST) and leaving or keeping the seat
// (C_SGJS_GAME_LEAVESEAT_REQUEST).
// The rules are those of the game's config table as shipped (src/StreamingAssets/binData/SGBasicBin.bin): a bet count
// costs 9 lines of betCost (SgjsOneBet); a screen of five reels of three rows (row by row, as the client reads it) is
// drawn from the seeded random source, symbols 0-8 ten times as likely as each of the bonus symbols 9, 10 and 11. Each
// of the nine pay lines whose first three, four or five reels hold one symbol of 0-8 pays the line bet (bet count
// times betCost) times 5, 10 or 20. Three or more of 9 anywhere start the stamp round, of 10 the ball round, of 11 the
// flag round (the game's bonus; a new count of spins without one starts):
// - stamp: the player picks one of the stamps; each stamp gets a multiplier (2, 3 or 5), and the picked one multiplies
//   the wins of the five free spins that follow (their spin requests take no bet);
// - ball: up to 15 picks of boxes, each a coin, urn or abacus paying the bet times 1, 2 or 5, or (one in four, not the
//   first pick) the end, which doubles the sum and ends the round;
// - flag: up to five stages of six flags; the picked flag pays the bet times 1, 2 or 5, or wins the stage (the other
//   flags' pay), or loses, which ends the round.
// The spin that starts a round draws the whole round (what the picked stamp, box or flag turns out to be, whichever the
// player picks, and the free spins' screens), so the machine's day and the history the spin sends hold its whole win.
// Five of symbol 8 on the spin's only pay line win the jackpot as well, the bet times SgjsJackpotRate (winJpValue).
// The bet and the wins go through the settle step: the spin's win at once, each pick or free spin as it is played
// (Rewards.PayMore), the round closed by its last step (Rewards.Pay); leaving the seat mid-round pays what is left.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int SgjsStamp = 9, SgjsBall = 10, SgjsFlag = 11;
        private static readonly int[][] SgjsLines = { new[] { 1, 1, 1, 1, 1 }, new[] { 0, 0, 0, 0, 0 }, new[] { 2, 2, 2, 2, 2 }, new[] { 0, 1, 2, 1, 0 }, new[] { 2, 1, 0, 1, 2 }, new[] { 0, 0, 1, 2, 2 }, new[] { 2, 2, 1, 0, 0 }, new[] { 1, 0, 1, 2, 1 }, new[] { 1, 2, 1, 0, 1 } };
        private static readonly int[] SgjsPayRates = { 5, 10, 20 };          // 3, 4, 5 of a kind (payoutRateList: symbol * 3 + count - 3)
        private static readonly int[] SgjsStampRates = { 2, 3, 5 };          // stampSymbolList
        private static readonly int[] SgjsBallRates = { 1, 2, 5 };           // ballSymbolList 0-2; 3 is the end (times 2)
        private static readonly int[] SgjsFlagRates = { 1, 2, 5 };           // flagSymbolList 0-2; 3 wins, 4 loses
        private const int SgjsBallEnd = 3, SgjsFlagWin = 3, SgjsFlagLose = 4, SgjsFlagStages = 5, SgjsFreeSpins = 5;

        static void RegisterSango()
        {
            SeatGames["SGJS"] = new SeatGame
            {
                UpdateId = MessageTypeID.S_SGJS_DM_SEAT_STATUS_UPDATE,
                Screen = state => SgjsDraw(state),
                Push = m =>
                {
                    SGJSSeatInfoUpdate u = new SGJSSeatInfoUpdate();
                    u.setSeatId(m.SeatId);
                    u.setMachineId(m.Id);
                    u.setSeatStatus(m.Stat);
                    u.setOwnerId(m.Player == null ? "" : m.Player.Guid.ToString());
                    u.setOwnerName(m.Player == null ? "" : m.Player.Name);
                    u.setGender(m.Player != null && m.Player.Gender);
                    return Make<SSgjsDmSeatStatusUpdate>("updateList", new List<SGJSSeatInfoUpdate> { u });
                },
            };
            HallLists["SGJS"] = (s, r) =>
            {
                List<Machine> all = s.Server.State.Machines("SGJS", r.getHalltype());
                List<SSGJSSeatInfo> seats = all.Skip((r.getPageFrom() - 1) * SeatList.seatCountOfPage).Take((r.getPageTo() - r.getPageFrom() + 1) * SeatList.seatCountOfPage)
                    .Select(m => Make<SSGJSSeatInfo>("hallId", m.Hall ?? "", "seatId", m.SeatId, "gainRate", "", "machineNum", m.Id, "noBonusCount", m.Unopen[0],
                        "prevNoBonusCountList", m.Unopen.Skip(1).ToList(), "seatStatus", m.Stat, "ownerId", m.Player == null ? "" : m.Player.Guid.ToString(),
                        "ownerName", m.Player == null ? "" : m.Player.Name, "gender", m.Player != null && m.Player.Gender)).ToList();
                s.Send(MessageTypeID.S_SGJS_DM_HALL_MACHINEDATA_RESULT, Make<SSgjsDmHallMachineDataResult>("errorCode", OK, "seatList", seats, "totalSeat", all.Count));
            };
            On(MessageTypeID.C_SLOT_COMMON_GAMELOBBY_DO_SEAT, (s, o) =>
            {
                CSgjsGameSeatVerifyRequest r = (CSgjsGameSeatVerifyRequest)o;
                Machine m;
                int error = TakeSeat(s, "SGJS", r.getHalltype(), r.getSeatid(), out m);
                if (error != OK)
                {
                    return Make<SSgjsGameSeatVerifyResult>("errorCode", error);
                }
                m.Screen ??= SgjsDraw(s.Server.State);
                return Make<SSgjsGameSeatVerifyResult>("errorCode", OK, "costPerBet", s.Server.Settings.SgjsOneBet, "noBonusCount", m.Unopen[0],
                    "screenSymbolList", m.Screen, "useItemId", "", "gainRateDatas", new List<SGainRateData>());
            });
            Handlers[MessageTypeID.C_SGJS_SPIN_REQUEST] = SgjsSpin;
            On(MessageTypeID.C_SGJS_STAMP_SELECT_STAMP, SgjsStampSelect);
            On(MessageTypeID.C_SGJS_BALL_SELECT_REQUEST, SgjsBallSelect);
            On(MessageTypeID.C_SGJS_FLAG_SELECT_REQUEST, SgjsFlagSelect);
            On(MessageTypeID.C_SGJS_GAME_HISTORY_RECORD_REQUEST, (s, o) =>
            {
                SlotBasicGameMessageRequest r = (SlotBasicGameMessageRequest)o;
                Machine m = s.Server.State.Machines("SGJS", r.getHalltype()).Find(x => x.SeatId == r.getSeatid());
                if (m == null)
                {
                    return Make<SSgjsGameHistoryRecordResult>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST);
                }
                m.Today();
                return Make<SSgjsGameHistoryRecordResult>("errorCode", OK, "noBonusCount", m.Unopen[0], "prevNoBonusCountList", m.Unopen.Skip(1).ToList(),
                    "stastic", SgjsDay(m.Days[0]), "prevStasticList", m.Days.Skip(1).Select(SgjsDay).ToList());
            });
            On(MessageTypeID.C_SGJS_GAME_LEAVESEAT_REQUEST, (s, o) =>
            {
                CSgjsGameLeaveSeatRequest r = (CSgjsGameLeaveSeatRequest)o;
                SgjsRound round;
                if (s.Server.State.SgjsRounds.TryGetValue(s.Player, out round))
                {
                    SgjsRoundPay(s, round, round.Won - round.Paid, true);
                }
                return Make<SSgjsGameLeaveSeatResult>("errorCode", Leave(s, r.getSeatid(), r.Iskeep()));
            });
            DebugCommands["sgjs"] = DebugSgjs;
        }

        /// <summary>Fifteen cells, row by row.</summary>
        private static List<int> SgjsDraw(State state, bool bonusSymbols = true)
        {
            // Symbols 0-8 weigh 10 each, the bonus symbols 9-11 one each.
            return Enumerable.Range(0, 15).Select(i =>
            {
                int n = state.Random.Next(bonusSymbols ? 93 : 90);
                return n < 90 ? n / 10 : SgjsStamp + n - 90;
            }).ToList();
        }

        private static SgjsStasticPerDay SgjsDay(Day d)
        {
            return Make<SgjsStasticPerDay>("date", d.Date, "bonusCount", d.Bonus, "roundCount", d.Spins, "totalBet", d.Bet.ToString(), "totalScore", d.Payout.ToString());
        }

        /// <summary>The pay lines of a screen, each paying the line bet times its rate (times mul).</summary>
        private static List<GotScorePayLineInfo> SgjsPay(List<int> screen, int betCount, int mul)
        {
            List<GotScorePayLineInfo> pays = new List<GotScorePayLineInfo>();
            for (int i = 0; i < SgjsLines.Length; i++)
            {
                int symbol = screen[SgjsLines[i][0] * 5];
                if (symbol >= SgjsStamp)
                {
                    continue;
                }
                int count = 1;
                while (count < 5 && screen[SgjsLines[i][count] * 5 + count] == symbol)
                {
                    count++;
                }
                if (count >= 3)
                {
                    pays.Add(Make<GotScorePayLineInfo>("payLineIndex", i, "payoutIndex", symbol * 3 + count - 3, "score", (long)betCount * SgjsBetCost * SgjsPayRates[count - 3] * mul));
                }
            }
            return pays;
        }

        private const int SgjsBetCost = 10;   // betCost of the config table: one line's bet
        private const int SgjsJackpotPayout = 8 * 3 + 2;   // five of symbol 8

        /// <summary>The bonus round a spin starts, drawn whole: its picks' outcomes in the order they are played, and its win.</summary>
        private static SgjsRound SgjsNewRound(State state, SGBonusEventType kind, int betCount, List<int> stamps)
        {
            SgjsRound round = new SgjsRound { Event = kind, BetCount = betCount, Stamps = stamps };
            long bet = (long)betCount * state.Settings.SgjsOneBet;
            if (kind == SGBonusEventType.EVENT_BONUS_GAME_STAMP)
            {
                // The picked stamp gets the first rate drawn.
                round.Rates = stamps.Select(i => state.Random.Next(SgjsStampRates.Length)).ToList();
                round.Screens = Enumerable.Range(0, SgjsFreeSpins).Select(i => SgjsDraw(state, false)).ToList();
                round.Won = round.Screens.Sum(x => SgjsPay(x, betCount, SgjsStampRates[round.Rates[0]]).Sum(p => p.getScore()));
            }
            else if (kind == SGBonusEventType.EVENT_BONUS_GAME_BALL)
            {
                long sum = 0;
                while (round.Symbols.Count < 15 && (round.Symbols.Count == 0 || round.Symbols[round.Symbols.Count - 1] != SgjsBallEnd))
                {
                    int symbol = round.Symbols.Count > 0 && state.Random.Next(4) == 0 ? SgjsBallEnd : state.Random.Next(SgjsBallRates.Length);
                    sum += symbol == SgjsBallEnd ? sum : bet * SgjsBallRates[symbol];
                    round.Symbols.Add(symbol);
                }
                round.Won = sum;
            }
            else
            {
                // Each stage's six flags, the picked one (whichever) first.
                while (round.Stages.Count < SgjsFlagStages && (round.Stages.Count == 0 || round.Stages[round.Stages.Count - 1][0] != SgjsFlagLose))
                {
                    List<int> flags = Enumerable.Range(0, 6).Select(i => state.Random.Next(SgjsFlagRates.Length)).ToList();
                    flags[state.Random.Next(6)] = SgjsFlagLose;
                    int other = state.Random.Next(6);
                    if (flags[other] != SgjsFlagLose)
                    {
                        flags[other] = SgjsFlagWin;
                    }
                    int drawn = state.Random.Next(6);
                    flags.Insert(0, flags[drawn]);
                    flags.RemoveAt(drawn + 1);
                    round.Stages.Add(flags);
                    round.Won += SgjsFlagScore(flags, 0, bet);
                }
            }
            return round;
        }

        private static long SgjsFlagScore(List<int> flags, int picked, long bet)
        {
            return flags[picked] == SgjsFlagLose ? 0
                : flags[picked] == SgjsFlagWin ? flags.Where(f => f < SgjsFlagWin).Sum(f => bet * SgjsFlagRates[f])
                : bet * SgjsFlagRates[flags[picked]];
        }

        /// <summary>Pays a step of a bonus round; its last step closes the round with the settle step.</summary>
        private static void SgjsRoundPay(Session s, SgjsRound round, long score, bool end)
        {
            if (end)
            {
                s.Server.State.SgjsRounds.Remove(s.Player);
                Rewards.Pay(s.Server, s.Player, "SGJS", round.MachineId, round.Bet, round.Paid + score, round.Paid);
            }
            else
            {
                Rewards.PayMore(s.Server, s.Player, score);
            }
            round.Paid += score;
            if (score > 0)
            {
                PushGold(s);
            }
        }

        private static void SgjsSpin(Session s, object o)
        {
            CSgjsSpinRequest r = (CSgjsSpinRequest)o;
            State state = s.Server.State;
            Machine m = s.Player.Seat;
            if (m == null || m.Game != "SGJS" || m.SeatId != r.getSeatid())
            {
                s.Reply(MessageTypeID.C_SGJS_SPIN_REQUEST, Make<SSgjsSpinResult>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST, "winJpValue", "0"));
                return;
            }
            SgjsRound round;
            state.SgjsRounds.TryGetValue(s.Player, out round);
            List<int> screen;
            List<GotScorePayLineInfo> pays;
            int eventType = (int)SGBonusEventType.EVENT_NONE;
            if (round != null && round.Event == SGBonusEventType.EVENT_BONUS_GAME_STAMP && round.Multiple > 0 && round.Screens.Count > 0)
            {
                // A free spin of the stamp round: no bet, the wins times the picked stamp's multiplier.
                screen = round.Screens[0];
                round.Screens.RemoveAt(0);
                pays = SgjsPay(screen, round.BetCount, round.Multiple);
                s.Reply(MessageTypeID.C_SGJS_SPIN_REQUEST, Make<SSgjsSpinResult>("errorCode", OK, "spinResultSymbolList", screen, "wildEffectPosList", new List<int>(),
                    "payLineList", pays, "eventType", eventType, "noBonusCount", m.Unopen[0], "historyStatic", SgjsDay(m.Today()), "winJpValue", "0"));
                SgjsRoundPay(s, round, pays.Sum(p => p.getScore()), round.Screens.Count == 0);
                return;
            }
            int betCount = r.getBetCount();
            long bet = (long)betCount * state.Settings.SgjsOneBet;
            if (round != null || betCount <= 0 || bet > s.Player.Gold)
            {
                s.Reply(MessageTypeID.C_SGJS_SPIN_REQUEST, Make<SSgjsSpinResult>("errorCode", (int)(round != null ? MessageErrorCode.SEAT_NOT_EXIST : MessageErrorCode.MONEY_NOT_ENOUGH), "winJpValue", "0"));
                return;
            }
            Rewards.Bet(s.Server, s.Player, bet);
            PushGold(s);

            screen = state.SgjsNext ?? SgjsDraw(state);
            state.SgjsNext = null;
            pays = SgjsPay(screen, betCount, 1);
            long jackpot = pays.Count == 1 && pays[0].getPayoutIndex() == SgjsJackpotPayout ? bet * state.Settings.SgjsJackpotRate : 0;
            long win = pays.Sum(p => p.getScore()) + jackpot;
            foreach (int symbol in new[] { SgjsStamp, SgjsBall, SgjsFlag })
            {
                if (screen.Count(x => x == symbol) >= 3)
                {
                    eventType = symbol - SgjsStamp + 1;
                    List<int> stamps = Enumerable.Range(0, 15).Where(i => screen[i] == SgjsStamp).Select(i => i % 5 * 3 + i / 5).OrderBy(i => i).ToList();
                    round = SgjsNewRound(state, (SGBonusEventType)eventType, betCount, stamps);
                    round.MachineId = m.Id;
                    round.Bet = bet;
                    round.Won += win;
                    state.SgjsRounds[s.Player] = round;
                    break;
                }
            }
            m.Screen = screen;
            Day today = m.Record(bet, round == null ? win : round.Won, round != null);
            s.Reply(MessageTypeID.C_SGJS_SPIN_REQUEST, Make<SSgjsSpinResult>("errorCode", OK, "spinResultSymbolList", screen, "wildEffectPosList", new List<int>(),
                "payLineList", pays, "eventType", eventType, "noBonusCount", m.Unopen[0], "historyStatic", SgjsDay(today), "winJpValue", jackpot.ToString()));
            if (round == null)
            {
                Rewards.Pay(s.Server, s.Player, "SGJS", m.Id, bet, win);
                if (win > 0)
                {
                    PushGold(s);
                }
            }
            else
            {
                SgjsRoundPay(s, round, win, false);
            }
        }

        /// <summary>The stamp the player picked (its cell, reel by reel): each stamp's multiplier, in the order of their cells.</summary>
        private static object SgjsStampSelect(Session s, object o)
        {
            SgjsRound round;
            if (!s.Server.State.SgjsRounds.TryGetValue(s.Player, out round) || round.Event != SGBonusEventType.EVENT_BONUS_GAME_STAMP || round.Multiple > 0)
            {
                return null;
            }
            // The picked stamp gets the rate drawn for it.
            List<int> rates = round.Rates;
            int picked = Math.Max(0, round.Stamps.IndexOf((int)o));
            (rates[0], rates[picked]) = (rates[picked], rates[0]);
            round.Multiple = SgjsStampRates[rates[picked]];
            return Make<SSgjsStampSelectStampResult>("multipleRateList", rates);
        }

        /// <summary>A box of the ball round: a pay of the bet times its rate, or the end that doubles the round's sum.</summary>
        private static object SgjsBallSelect(Session s, object o)
        {
            State state = s.Server.State;
            SgjsRound round;
            if (!state.SgjsRounds.TryGetValue(s.Player, out round) || round.Event != SGBonusEventType.EVENT_BONUS_GAME_BALL)
            {
                return null;
            }
            int symbol = round.Symbols[round.Picks++];
            long score = 0;
            if (symbol == SgjsBallEnd)
            {
                score = round.Sum;
            }
            else
            {
                score = (long)round.BetCount * s.Server.Settings.SgjsOneBet * SgjsBallRates[symbol];
                round.Sum += score;
            }
            SgjsRoundPay(s, round, score, round.Picks == round.Symbols.Count);
            return Make<SSgjsBallSelectResult>("index", (int)o, "symbolIndex", symbol, "score", score);
        }

        /// <summary>A flag of the flag round: six flags, the picked one's pay, the stage's win or the loss that ends the round.</summary>
        private static object SgjsFlagSelect(Session s, object o)
        {
            State state = s.Server.State;
            SgjsRound round;
            if (!state.SgjsRounds.TryGetValue(s.Player, out round) || round.Event != SGBonusEventType.EVENT_BONUS_GAME_FLAG)
            {
                return null;
            }
            // The picked flag is the one drawn for the stage.
            int picked = Math.Min(Math.Max((int)o, 0), 5);
            List<int> flags = round.Stages[round.Picks++];
            (flags[0], flags[picked]) = (flags[picked], flags[0]);
            long score = SgjsFlagScore(flags, picked, (long)round.BetCount * s.Server.Settings.SgjsOneBet);
            SgjsRoundPay(s, round, score, round.Picks == round.Stages.Count);
            return Make<SSgjsFlagSelectResult>("symbolIndexList", flags, "score", score);
        }

        /// <summary>sgjs stamp|ball|flag|jackpot: the next SGJS screen holds three of that round's symbol, or five of symbol 8
        /// on the middle line as its only pay line.</summary>
        private static string DebugSgjs(Session s, string[] w)
        {
            int symbol = w.Length < 2 ? -1 : Array.IndexOf(new[] { "stamp", "ball", "flag", "jackpot" }, w[1]);
            if (symbol < 0)
            {
                return "error: usage: sgjs stamp|ball|flag|jackpot";
            }
            List<int> screen = SgjsDraw(s.Server.State, false);
            if (symbol == 3)
            {
                do
                {
                    screen = SgjsDraw(s.Server.State, false);
                    screen.RemoveRange(5, 5);
                    screen.InsertRange(5, Enumerable.Repeat(8, 5));
                }
                while (SgjsPay(screen, 1, 1).Count != 1);
                s.Server.State.SgjsNext = screen;
                return "sgjs: the next spin wins the jackpot";
            }
            foreach (int cell in new[] { 0, 7, 14 })
            {
                screen[cell] = SgjsStamp + symbol;
            }
            s.Server.State.SgjsNext = screen;
            return "sgjs: the next spin starts the " + w[1] + " round";
        }
    }
}
