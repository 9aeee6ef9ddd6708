// What the slot games share on the server stand-in: the reply to a machine's history and its days in the games'
// day-history classes; for those that play through SlotMenu (BOXING, DOGGY, MINER, WUKONG, FARM, ELF, HOLMES), the win
// a round posts for the marquee (C_SLOT_MARQUEEPOST, which wants no answer: the stand-in posts nothing, the marquee's
// lines being string-table texts of its own) and the
// "bonus" debug command: "bonus" (or "bonus free", "bonus dig", "bonus coins", "bonus vault") makes the player's next
// spin draw its screen from the seeded random source again and again until the screen starts the game's bonus round (of
// that kind: BOXING's, MINER's, WUKONG's, FARM's and ELF's free games are "free"; DOGGY's turntable gives "coins", "free"
// or "dig"; HOLMES's roulette "coins", "free" or "vault"). A kind the game never starts gives up after DrawLimit draws
// and plays the last one.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public static partial class Replies
    {
        private const int DrawLimit = 10000;
        private static readonly string[] BonusKinds = { "", "free", "dig", "coins", "vault" };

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
    }
}
