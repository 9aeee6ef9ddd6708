// What the slot games share on the server stand-in: the reply to a machine's history and its days in the games'
// day-history classes; for those that play through SlotMenu (BOXING, DOGGY, MINER, WUKONG, FARM, ELF, HOLMES), the win
// a round posts for the marquee (C_SLOT_MARQUEEPOST, which wants no answer: the stand-in posts nothing, the marquee's
// lines being string-table texts of its own) and the
// "bonus" debug command: "bonus" (or "bonus free", "bonus dig", "bonus coins", "bonus vault") makes the player's next
// spin draw its screen from the seeded random source again and again until the screen starts the game's bonus round (of
// that kind: BOXING's, MINER's, WUKONG's, FARM's and ELF's free games are "free"; DOGGY's turntable gives "coins", "free"
// or "dig"; HOLMES's roulette "coins", "free" or "vault"). A kind the game never starts gives up after DrawLimit draws
// and plays the last one.
// The big win that the games showing JPWinUI's banner share (SlotMenu's BOXING, DOGGY, MINER, ELF, HOLMES, WUKONG, FARM,
// HUNTER, MONSTER, XMAS, and MAGIC): the banner shows a round's win of 50, 80, 120 or 150 times the bet (mega, super,
// epic, rainbow), which the plain pay rules hardly reach. One spin in BigWinOdds, drawn from the seeded random source,
// is a big win of one of the four, drawn too; the "bigwin [mega|super|epic|rainbow]" debug command makes the player's
// next spin one (mega if none is named). A big win's screen is drawn again until its lines (or ways) win something
// (in MINER and FARM, until its stages also stop short of the free game, unless "bonus" asked for it), and they pay as
// many times their coins as its win needs to reach that multiple of the bet.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public static partial class Replies
    {
        private const int DrawLimit = 10000;
        private static readonly string[] BonusKinds = { "", "free", "dig", "coins", "vault" };
        private static readonly string[] BigWinKinds = { "mega", "super", "epic", "rainbow" };
        private static readonly int[] BigWinTimes = { 50, 80, 120, 150 };   // JPWinUI.GetBigWinType's multiples of the bet

        private static void RegisterSlotGames()
        {
            Handlers[MessageTypeID.C_SLOT_MARQUEEPOST] = (s, o) => { };
            DebugCommands["bonus"] = (s, w) =>
            {
                string kind = w.Length > 1 ? w[1].ToLowerInvariant() : "";
                if (System.Array.IndexOf(BonusKinds, kind) < 0)
                {
                    return "error: usage: bonus [free|dig|coins|vault]";
                }
                s.Player.NextBonus = kind;
                return "bonus: the next spin starts a bonus round " + kind;
            };
            DebugCommands["bigwin"] = (s, w) =>
            {
                int kind = w.Length > 1 ? System.Array.IndexOf(BigWinKinds, w[1].ToLowerInvariant()) : 0;
                if (kind < 0)
                {
                    return "error: usage: bigwin [mega|super|epic|rainbow]";
                }
                s.Player.NextBigWin = BigWinTimes[kind];
                return "bigwin: the next spin wins " + BigWinKinds[kind];
            };
        }

        /// <summary>The reply to a game's history request (C_<GAME>_HISTORY_DATA): the machine's unopened counts and its days
        /// in the game's day-history class; listToday lists today's totals even before today's first round.</summary>
        private static Func<Session, object, object> SlotHistory<TReply, TDay>(string game, bool listToday = true)
            where TReply : new() where TDay : SlotHistoryBase, new()
        {
            return (s, o) =>
            {
                SlotBasicGameMessageRequest r = (SlotBasicGameMessageRequest)o;
                Machine m = s.Server.State.Machines(game, r.getHalltype()).Find(x => x.SeatId == r.getSeatid());
                if (m == null)
                {
                    return Make<TReply>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST);
                }
                if (listToday)
                {
                    m.Today();
                }
                return Make<TReply>("errorCode", OK, "unopen", new List<int>(m.Unopen), "history", m.Days.ConvertAll(SlotDay<TDay>));
            };
        }

        /// <summary>A machine's day in a game's day-history class.</summary>
        private static T SlotDay<T>(Day d) where T : SlotHistoryBase, new()
        {
            T h = new T();
            h.setDate(d.Date);
            h.setTotalbet(d.Bet);
            h.setPayout(d.Payout);
            h.setBounscount(d.Bonus);
            h.setSpin(d.Spins);
            return h;
        }

        /// <summary>Whether a spin draws again: the player asked for a bonus round that this draw (of the bonus kind given,
        /// null for none) does not start. The draw that starts it (or the last one allowed) clears the ask.</summary>
        private static bool DrawAgain(Session s, string kind, ref int draws)
        {
            string want = s.Player.NextBonus;
            if (want == null)
            {
                return false;
            }
            if (++draws >= DrawLimit || (kind != null && (want.Length == 0 || want == kind)))
            {
                s.Player.NextBonus = null;
                return false;
            }
            return true;
        }

        /// <summary>The big win a spin draws, as the multiple of the bet its win reaches (0 for none): the one "bigwin" asked
        /// for, else one of the four in one spin of BigWinOdds.</summary>
        private static int BigWinDraw(Session s)
        {
            State state = s.Server.State;
            int times = s.Player.NextBigWin;
            s.Player.NextBigWin = 0;
            if (times == 0 && state.Random.Next(state.Settings.BigWinOdds) == 0)
            {
                times = BigWinTimes[state.Random.Next(BigWinTimes.Length)];
            }
            return times;
        }

        /// <summary>Whether a big win's spin draws again: its lines won nothing (at most DrawLimit draws).</summary>
        private static bool BigWinAgain(int times, long won, ref int draws)
        {
            return times > 0 && won == 0 && ++draws < DrawLimit;
        }

        /// <summary>How many times a big win's lines pay: enough that what they won at the bet, with the round's other wins
        /// (besides), reaches its multiple of the bet; 1 outside a big win.</summary>
        private static int BigWinPays(int times, long bet, long won, long besides = 0)
        {
            return times == 0 || won <= 0 ? 1 : (int)Math.Max(1, (times * bet - besides + won - 1) / won);
        }
    }
}
