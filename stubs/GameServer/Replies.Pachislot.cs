// The server stand-in's PACHISLOT replies: the seat verify (the machine's screen, scene, bonus and bonus history),
// the spin (C_PACHISLOT_SLOT_SPIN), the screen verify once the reels stand (C_PACHISLOT_SCREEN_VERIFY) and the bingo
// keys of a bet-way bonus game (C_PACHISLOT_BONUS_BINGO_KEY_REQUEST), and the debug command "pachislot rb|bb".
// A spin takes its bet and draws its result from the seeded random source as the client's own local model
// (PachinSlotRules.TestSpin) does: 7 in 10 no win ("0x0"), else one of its keys, paying its coins (for the bet of 3):
// 1x3 to 5x3 10, 6x3 5, 7x3 3, 5x1 2, 5x2 4, 5x3 6; the client's reels then stop on what the key says. The round is
// closed and its win paid when the screen the reels stand on is verified (before that reply, as the client counts the
// win in and then applies the coins), or else as the next spin starts. Rules the client implies, kept plain: 7x3 is the replay (it pays nothing and the next spin is free, as
// IsReplay skips the coin check and the bet); in the normal scene a line of the bonus symbols (1x3 or 2x3 for a big
// bonus BB, 3x3 for a regular bonus RB) is the bonus's flag instead of a win, and the machine goes to the lock scene,
// where each spin lines the flagged bonus up by the same 3 in 10 chance (paying its coins). A regular bonus then plays
// PachislotRbGames games in the bonus-man scene; a big bonus goes to the pick scene, whose spin carries the chosen big
// bonus (0 to 2), and plays PachislotBbGames games in its scene, each a bet-way game whose stop order (1 left first, 2
// right first) the player must keep: the game takes its bet as it asks its bingo keys, and its spin reports whether
// the order was kept (success: a drawn winning key; else the fail key "0x0"). The games of a bonus are drawn as
// spins; their wins add up in the bonus's total; the last one is the final round, after which the machine is back in
// the normal scene. Shows (the performances the normal scenes pick by number) are always 0; the client plays the
// bonuses' own on its show animator's graph (src/Resources/Pachislot/PachinSlotShow.controller.json).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        // PachinSlotRules.TestSpin's keys and their pays.
        private static readonly (string Key, int Pay)[] PachislotKeys =
        {
            ("1x3", 10), ("2x3", 10), ("3x3", 10), ("4x3", 10), ("5x3", 10), ("6x3", 5), ("7x3", 3), ("0x0", 0), ("5x1", 2), ("5x2", 4), ("5x3", 6),
        };
        private const string PachislotNoWin = "0x0";
        private const string PachislotReplay = "7x3";

        // The reel strips of the client's rules (PachinSlotRules.m_ScrollData).
        private static int[,] s_pachislotStrips;
        private static int[,] PachislotStrips => s_pachislotStrips ??= new PachinSlotRules().m_ScrollData;

        static void RegisterPachislot()
        {
            SeatGames["PACHISLOT"].Screen = PachislotDraw;
            SeatGames["PACHISLOT"].Verify = PachislotVerify;
            On(MessageTypeID.C_PACHISLOT_SLOT_SPIN, PachislotSpin);
            On(MessageTypeID.C_PACHISLOT_SCREEN_VERIFY, PachislotScreenVerify);
            On(MessageTypeID.C_PACHISLOT_BONUS_BINGO_KEY_REQUEST, PachislotBingoKeys);
            DebugCommands["pachislot"] = PachislotDebug;
        }

        /// <summary>A screen the reels can show: of each reel's strip a symbol and those above and below it (9 symbols).</summary>
        private static List<int> PachislotDraw(State state)
        {
            int[,] strips = PachislotStrips;
            int n = strips.GetLength(1);
            List<int> screen = new List<int>();
            for (int reel = 0; reel < 3; reel++)
            {
                int i = state.Random.Next(n);
                screen.Add(strips[reel, (i + n - 1) % n]);
                screen.Add(strips[reel, i]);
                screen.Add(strips[reel, (i + 1) % n]);
            }
            return screen;
        }

        private static bool PachislotShowable(List<int> screen)
        {
            int[,] strips = PachislotStrips;
            int n = strips.GetLength(1);
            if (screen == null || screen.Count != 9)
            {
                return false;
            }
            for (int reel = 0; reel < 3; reel++)
            {
                if (!Enumerable.Range(0, n).Any(i => strips[reel, (i + n - 1) % n] == screen[reel * 3] && strips[reel, i] == screen[reel * 3 + 1] && strips[reel, (i + 1) % n] == screen[reel * 3 + 2]))
                {
                    return false;
                }
            }
            return true;
        }

        private static object PachislotVerify(Session s, Machine m)
        {
            PachislotMachine p = s.Server.State.Pachislot(m);
            return New(typeof(SPACHISLOTDoSeatVerifyResponse), "betCount", s.Server.Settings.PachislotBet, "currentScene", p.Scene, "lastShow", 0,
                "bonusData", PachislotBonusData(p.Bonus, false), "rbHistory", PachislotHistory(p),
                "errorCode", OK, "symbol", m.Screen, "unfull", m.Unopen[0], "useItemId", "");
        }

        private static PACHISLOTBonusData PachislotBonusData(PachislotBonus b, bool final)
        {
            return b == null ? null : Make<PACHISLOTBonusData>("bonusType", b.Kind, "betWay", b.BetWay, "rounds", b.Played + " " + b.Left,
                "totalGain", b.TotalGain, "isYiGLian", false, "isFinalRound", final);
        }

        private static PACHISLOTRBHistory PachislotHistory(PachislotMachine p)
        {
            return Make<PACHISLOTRBHistory>("totalRounds", p.Totals.ToDictionary(d => d.Key, d => new Dictionary<int, int>(d.Value)),
                "latestRounds", new List<PACHISLOTRBRound>(p.Latest));
        }

        private static Machine PachislotSeat(Session s, SlotBasicGameMessageRequest r)
        {
            Machine m = s.Player.Seat;
            return m != null && m.Game == "PACHISLOT" && m.SeatId == r.getSeatid() ? m : null;
        }

        /// <summary>A drawn result: 7 in 10 no win, else one of the keys.</summary>
        private static (string Key, int Pay) PachislotResult(State state)
        {
            return state.Random.Next(10) < 7 ? (PachislotNoWin, 0) : PachislotKeys[state.Random.Next(PachislotKeys.Length)];
        }

        private static object PachislotSpin(Session s, object o)
        {
            CPACHISLOTSpinRequest r = (CPACHISLOTSpinRequest)o;
            State state = s.Server.State;
            Settings settings = s.Server.Settings;
            Machine m = PachislotSeat(s, r);
            if (m == null)
            {
                return Make<SPACHISLOTSpinResponse>("errorCode", (int)MessageErrorCode.PACHISLOT_SPIN_DATANOTFIND);
            }
            PachislotMachine p = state.Pachislot(m);
            if (Field<int>(r, "betcount") != settings.PachislotBet)
            {
                return Make<SPACHISLOTSpinResponse>("errorCode", (int)MessageErrorCode.PACHISLOT_SPIN_BETLIMIT);
            }
            bool betWay = p.Bonus != null && p.Bonus.BetWay > 0;
            if (betWay && p.SuccessKey == null)
            {
                return Make<SPACHISLOTSpinResponse>("errorCode", (int)MessageErrorCode.PACHISLOT_BONUS_NOT_READY_FOR_SPIN);
            }
            int select = Field<int>(r, "selectBonusType");
            if (p.Scene == PACHISLOTDisplayData.SCENE_BONUS_PICK && (select < 0 || select > 2))
            {
                return Make<SPACHISLOTSpinResponse>("errorCode", (int)MessageErrorCode.PACHISLOT_WRONG_BONUS_TYPE);
            }
            PachislotPay(s, m, p);
            long bet = betWay ? p.BetTaken : p.Replay ? 0 : settings.PachislotBet;
            if (!betWay && bet > s.Player.Gold)
            {
                return Make<SPACHISLOTSpinResponse>("errorCode", (int)MessageErrorCode.PACHISLOT_MONEY_NOENOUGH);
            }
            if (!betWay && bet > 0)
            {
                Rewards.Bet(s.Server, s.Player, bet);
                PushGold(s);
            }
            p.BetTaken = 0;

            int scene = p.Scene;
            int next = scene;
            bool started = false;
            bool final = false;
            (string Key, int Pay) result = PachislotResult(state);
            p.Replay = false;
            if (scene == PACHISLOTDisplayData.SCENE_NORMAL)
            {
                // A line of the bonus symbols flags its bonus (or the debug command flags the one it names).
                int drawn = result.Key == "1x3" || result.Key == "2x3" ? PACHISLOTRBHistory.TYPE_BIG_BONUS : result.Key == "3x3" ? PACHISLOTRBHistory.TYPE_REGULAR_BONUS : 0;
                int flag = s.Player.PachislotForce != 0 ? s.Player.PachislotForce : drawn;
                if (flag != 0)
                {
                    p.Flag = flag;
                    p.FlagKey = flag == drawn ? result.Key : flag == PACHISLOTRBHistory.TYPE_REGULAR_BONUS ? "3x3" : "1x3";
                    result = (PachislotNoWin, 0);
                    next = PACHISLOTDisplayData.SCENE_BONUS_LOCK;
                }
                p.Replay = result.Key == PachislotReplay;
            }
            else if (scene == PACHISLOTDisplayData.SCENE_BONUS_LOCK)
            {
                if (result.Key != PachislotNoWin || s.Player.PachislotForce != 0)
                {
                    result = PachislotKeys.First(k => k.Key == p.FlagKey);
                    bool big = p.Flag == PACHISLOTRBHistory.TYPE_BIG_BONUS;
                    next = big ? PACHISLOTDisplayData.SCENE_BONUS_PICK : PACHISLOTDisplayData.SCENE_BONUS_MAN;
                    p.Bonus = new PachislotBonus { Type = p.Flag, Left = big ? settings.PachislotBbGames : settings.PachislotRbGames };
                    p.Flag = 0;
                    s.Player.PachislotForce = 0;
                    started = true;
                }
            }
            else if (scene == PACHISLOTDisplayData.SCENE_BONUS_PICK)
            {
                // The pick's spin opens the chosen big bonus; its games are bet-way games.
                result = (PachislotNoWin, 0);
                p.Bonus.Kind = select;
                p.Bonus.BetWay = state.Random.Next(1, 3);
                next = PACHISLOTDisplayData.SCENE_BIG_SEVEN + select;
            }
            else if (p.Bonus != null)
            {
                // A bonus game: a bet-way game pays its bingo key, kept order or not.
                if (betWay)
                {
                    result = PachislotKeys.First(k => k.Key == (Field<bool>(r, "betWaySuccess") ? p.SuccessKey : p.FailKey));
                    p.SuccessKey = p.FailKey = null;
                }
                p.Bonus.Played++;
                p.Bonus.Left--;
                p.Bonus.TotalGain += result.Pay;
                final = p.Bonus.Left <= 0;
                if (p.Bonus.Type == PACHISLOTRBHistory.TYPE_BIG_BONUS)
                {
                    p.Bonus.BetWay = final ? 0 : state.Random.Next(1, 3);
                }
                if (final)
                {
                    next = PACHISLOTDisplayData.SCENE_NORMAL;
                }
            }
            PachislotBonus bonus = p.Bonus;
            if (final)
            {
                p.Bonus = null;
            }
            p.Scene = next;
            p.Order = state.NewCode();

            int win = result.Pay;
            m.Record(bet, win, started);
            if (started)
            {
                PachislotCount(p, bonus.Type, m.Unopen[1]);
            }
            p.Bet = bet;
            p.Win = win;
            p.Winner = s.Player;
            SPACHISLOTSpinResponse reply = Make<SPACHISLOTSpinResponse>("errorCode", OK, "orderID", p.Order, "bingoKey", result.Key, "currentShow", 0,
                "currentScene", scene, "nextScene", next, "score", win.ToString(), "nextSpinBetCount", p.Replay ? 0 : settings.PachislotBet,
                "unfullCount", m.Unopen[0], "bonus", PachislotBonusData(bonus, final), "rbHistory", PachislotHistory(p));
            return reply;
        }

        /// <summary>Counts a bonus into today's totals and the latest bonuses (newest first, at most 10).</summary>
        private static void PachislotCount(PachislotMachine p, int type, int spins)
        {
            long day = long.Parse(DateTime.Now.ToString("yyyyMMdd"));
            Dictionary<int, int> counts;
            if (!p.Totals.TryGetValue(day, out counts))
            {
                p.Totals[day] = counts = new Dictionary<int, int> { [PACHISLOTRBHistory.TYPE_BIG_BONUS] = 0, [PACHISLOTRBHistory.TYPE_REGULAR_BONUS] = 0 };
            }
            counts[type]++;
            p.Latest.Insert(0, Make<PACHISLOTRBRound>("type", type, "rounds", spins));
            if (p.Latest.Count > 10)
            {
                p.Latest.RemoveAt(10);
            }
        }

        /// <summary>Closes a spin's round, paying its win to its player (before the reply that shows it, which applies the coins after the win's count).</summary>
        private static void PachislotPay(Session s, Machine m, PachislotMachine p)
        {
            if (p.Winner != null)
            {
                Rewards.Pay(s.Server, p.Winner, "PACHISLOT", m.Id, p.Bet, p.Win);
                if (p.Win > 0 && p.Winner == s.Player)
                {
                    PushGold(s);
                }
            }
            p.Win = 0;
            p.Winner = null;
        }

        /// <summary>The screen the reels stand on, after a spin: it must be the spin's and one the reels can show.</summary>
        private static object PachislotScreenVerify(Session s, object o)
        {
            CPACHISLOTScreenVerifyRequest r = (CPACHISLOTScreenVerifyRequest)o;
            Machine m = PachislotSeat(s, r);
            if (m == null)
            {
                return Make<SPACHISLOTScreenVerifyResponse>("errorCode", (int)MessageErrorCode.PACHISLOT_SPIN_DATANOTFIND);
            }
            PachislotMachine p = s.Server.State.Pachislot(m);
            string order = Field<string>(r, "orderID");
            List<int> screen = Field<List<int>>(r, "screen");
            if (string.IsNullOrEmpty(order) || order != p.Order)
            {
                return Make<SPACHISLOTScreenVerifyResponse>("errorCode", (int)MessageErrorCode.PACHISLOT_VERIFY_WRONG_ORDER_ID);
            }
            if (screen == null || screen.Count != 9)
            {
                return Make<SPACHISLOTScreenVerifyResponse>("errorCode", (int)MessageErrorCode.PACHISLOT_VERIFY_SCREEN_MISS);
            }
            if (!PachislotShowable(screen))
            {
                return Make<SPACHISLOTScreenVerifyResponse>("errorCode", (int)MessageErrorCode.PACHISLOT_VERIFY_SCREEN_ERROR);
            }
            m.Screen = screen;
            p.Order = "";
            PachislotPay(s, m, p);
            return Make<SPACHISLOTScreenVerifyResponse>("errorCode", OK);
        }

        /// <summary>The keys of the coming bet-way game of a big bonus: a drawn win if the stop order is kept, else none.</summary>
        private static object PachislotBingoKeys(Session s, object o)
        {
            Machine m = PachislotSeat(s, (SlotBasicGameMessageRequest)o);
            PachislotMachine p = m == null ? null : s.Server.State.Pachislot(m);
            if (p == null || p.Bonus == null || p.Bonus.BetWay == 0 || p.Scene < PACHISLOTDisplayData.SCENE_BIG_SEVEN || p.Scene > PACHISLOTDisplayData.SCENE_BIG_GRANDPA)
            {
                return Make<SPACHISLOTBonusBingoKeyResponse>("errorCode", (int)MessageErrorCode.PACHISLOT_BONUS_BINGO_DENIED);
            }
            // The game's bet is taken as it starts, with its keys.
            long bet = p.BetTaken > 0 ? 0 : s.Server.Settings.PachislotBet;
            if (bet > s.Player.Gold)
            {
                return Make<SPACHISLOTBonusBingoKeyResponse>("errorCode", (int)MessageErrorCode.PACHISLOT_MONEY_NOENOUGH);
            }
            if (bet > 0)
            {
                Rewards.Bet(s.Server, s.Player, bet);
                p.BetTaken = bet;
                PushGold(s);
            }
            (string Key, int Pay)[] wins = PachislotKeys.Where(k => k.Pay > 0 && k.Key != PachislotReplay).ToArray();
            p.SuccessKey = wins[s.Server.State.Random.Next(wins.Length)].Key;
            p.FailKey = PachislotNoWin;
            return Make<SPACHISLOTBonusBingoKeyResponse>("errorCode", OK, "successBingoKey", p.SuccessKey, "failBingoKey", p.FailKey);
        }

        /// <summary>pachislot rb|bb: the player's next PACHISLOT spins flag that bonus and line it up.</summary>
        private static string PachislotDebug(Session s, string[] w)
        {
            if (w.Length < 2 || (w[1] != "rb" && w[1] != "bb"))
            {
                return "error: usage: pachislot rb|bb";
            }
            s.Player.PachislotForce = w[1] == "rb" ? PACHISLOTRBHistory.TYPE_REGULAR_BONUS : PACHISLOTRBHistory.TYPE_BIG_BONUS;
            return "pachislot: next bonus " + w[1].ToUpperInvariant();
        }
    }
}
