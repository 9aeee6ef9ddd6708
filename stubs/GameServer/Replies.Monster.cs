// The server stand-in's MONSTER replies: the seat verify (SMONSTERDoSeatVerifyResponse), the spin (C_MONSTER_SLOT_SPIN)
// and the machine's history (C_MONSTER_HISTORY_DATA).
// A screen is 5 reels of 3 symbols (reel by reel), drawn from the seeded random source: symbols 1 to 9, the wild (20)
// and the scatter (21), as the client's MonsterSlotMachine shows them. A spin takes the bet (bet count times
// MonsterOneBet). The 25 lines are the client's (MonsterGameMain.AllLinePosList); a line whose first symbol is carried
// on by the same symbol or a wild through three or more reels from the left pays the bet times (reels - 2).
// 3 or more scatters pay the bet per scatter and start the choose round and the free games: five runes of 1 to 3 are drawn (type 1
// adds free games, type 2 adds to the multiplier); the player's two picks take the first two, so the free games are
// MonsterFreeGames plus their rounds, at multiplier 1 plus theirs. The free games' wins (lines and scatters) are
// multiplied by it into the bonus total; 3 or more scatters in a free game add MonsterFreeGames more (up to
// MonsterMaxFreeGames in all). The debug command "monster bonus" puts three scatters on the player's next MONSTER screen.
// After a spin the other players in the lobby hear of the machine's spins since its last bonus (SDM_MONSTER_ASYNC_HISTORYDATA).
// A spin may be a big win (the shared rule and the "bigwin" debug command of Replies.SlotGames.cs).
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int MonsterWild = 20;
        private const int MonsterScatter = 21;

        static void RegisterMonster()
        {
            SeatGames["MONSTER"].Screen = MonsterDraw;
            SeatGames["MONSTER"].Verify = (s, m) => New(typeof(SMONSTERDoSeatVerifyResponse), "errorCode", OK, "symbol", m.Screen, "unfull", m.Unopen[0], "useItemId", "");
            Handlers[MessageTypeID.C_MONSTER_SLOT_SPIN] = MonsterSpin;
            On(MessageTypeID.C_MONSTER_HISTORY_DATA, SlotHistory<SMONSTERHistoryDataResponse, MONSTERDayHistory>("MONSTER"));
            DebugCommands["monster"] = (s, w) =>
            {
                if (w.Length != 2 || w[1] != "bonus")
                {
                    return "error: usage: monster bonus";
                }
                s.Player.MonsterBonus = true;
                return "monster: the next spin starts the free games";
            };
        }

        private static List<int> MonsterDraw(State state)
        {
            List<int> symbols = new List<int>();
            for (int i = 0; i < 15; i++)
            {
                int n = state.Random.Next(1, 12);
                symbols.Add(n == 10 ? MonsterWild : n == 11 ? MonsterScatter : n);
            }
            return symbols;
        }

        private static void MonsterSpin(Session s, object o)
        {
            CMONSTERSpinRequest r = (CMONSTERSpinRequest)o;
            State state = s.Server.State;
            Machine m = s.Player.Seat;
            if (m == null || m.Game != "MONSTER" || m.SeatId != r.getSeatid())
            {
                s.Reply(MessageTypeID.C_MONSTER_SLOT_SPIN, Make<SMONSTERSpinResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST));
                return;
            }
            int betcount = RequestField<int>(r, "betcount");
            int bet = betcount * state.Settings.MonsterOneBet;
            if (betcount <= 0 || bet > s.Player.Gold)
            {
                s.Reply(MessageTypeID.C_MONSTER_SLOT_SPIN, Make<SMONSTERSpinResponse>("errorCode", (int)MessageErrorCode.MONEY_NOT_ENOUGH));
                return;
            }
            Rewards.Bet(s.Server, s.Player, bet);
            s.Player.AutoSpin = RequestField<object>(r, "option");
            PushGold(s);

            List<int> screen;
            int big = BigWinDraw(s);
            int draws = 0;
            do
            {
                screen = MonsterDraw(state);
            }
            while (BigWinAgain(big, MonsterLines(screen, bet) == null ? 0 : 1, ref draws));
            if (s.Player.MonsterBonus)
            {
                s.Player.MonsterBonus = false;
                List<int> cells = Enumerable.Range(0, screen.Count).Where(i => screen[i] != MonsterScatter).ToList();
                for (int n = screen.Count(x => x == MonsterScatter); n < 3; n++)
                {
                    int i = cells[state.Random.Next(cells.Count)];
                    cells.Remove(i);
                    screen[i] = MonsterScatter;
                }
            }
            MONSTERLineResult lines = MonsterLines(screen, bet);
            MONSTERScatter scatter = MonsterScatters(screen, bet, 0);
            MONSTERBonusResult bonus = scatter == null ? null : MonsterFreeGames(state, bet);
            lines = MonsterLines(screen, bet * BigWinPays(big, bet, lines == null ? 0 : lines.totalscore, (scatter == null ? 0 : scatter.score) + (bonus == null ? 0 : bonus.totalscore)));
            int win = (lines == null ? 0 : lines.totalscore) + (scatter == null ? 0 : scatter.score) + (bonus == null ? 0 : bonus.totalscore);
            m.Screen = screen;
            SMONSTERSpinResponse reply = Make<SMONSTERSpinResponse>("errorCode", OK, "screensymbol", screen, "lineResult", lines, "scatter", scatter, "bouns", bonus,
                "score", win.ToString(), "history", SlotDay<MONSTERDayHistory>(m.Record(bet, win, bonus != null)), "unfullCount", m.Unopen[0]);
            Rewards.Pay(s.Server, s.Player, "MONSTER", m.Id, bet, win);
            PushUnopen(s, m, typeof(SMONSTERAsyncSimpeHistoryResponse), MessageTypeID.SDM_MONSTER_ASYNC_HISTORYDATA);
            s.Reply(MessageTypeID.C_MONSTER_SLOT_SPIN, reply);
            if (win > 0)
            {
                PushGold(s);
            }
        }

        /// <summary>The choose round's runes and the free games they make, their wins times the multiplier in the total.</summary>
        private static MONSTERBonusResult MonsterFreeGames(State state, int bet)
        {
            Settings set = state.Settings;
            List<MONSTERRune> runes = new List<MONSTERRune>();
            for (int i = 0; i < 5; i++)
            {
                int type = state.Random.Next(1, 3);
                runes.Add(Make<MONSTERRune>("type", type, "value", state.Random.Next(1, 4)));
            }
            MONSTERBonusResult bonus = new MONSTERBonusResult { runes = runes, initRounds = set.MonsterFreeGames, initMulti = 1, freeGames = new List<MONSTERFreeGameData>() };
            bonus.runeRounds = bonus.initRounds + runes.Take(2).Where(x => x.getType() == 1).Sum(x => x.getValue());
            bonus.runeMulti = bonus.initMulti + runes.Take(2).Where(x => x.getType() != 1).Sum(x => x.getValue());
            int won = 0;
            for (int left = bonus.runeRounds; left > 0; left--)
            {
                List<int> screen = MonsterDraw(state);
                MONSTERScatter scatter = MonsterScatters(screen, bet, System.Math.Min(set.MonsterFreeGames, set.MonsterMaxFreeGames - bonus.freeGames.Count - left));
                MONSTERFreeGameData game = new MONSTERFreeGameData { screensymbol = screen, lineResult = MonsterLines(screen, bet), scatter = scatter };
                if (scatter != null)
                {
                    left += scatter.rounds;
                    won += scatter.score;
                }
                won += game.lineResult == null ? 0 : game.lineResult.totalscore;
                bonus.freeGames.Add(game);
            }
            bonus.totalscore = won * bonus.runeMulti;
            return bonus;
        }

        /// <summary>3 or more scatters: the bet per scatter (null: fewer).</summary>
        private static MONSTERScatter MonsterScatters(List<int> screen, int bet, int rounds)
        {
            List<int> cells = Enumerable.Range(0, screen.Count).Where(i => screen[i] == MonsterScatter).ToList();
            return cells.Count < 3 ? null : new MONSTERScatter { score = bet * cells.Count, rounds = rounds, screenIDXs = cells };
        }

        /// <summary>The winning lines of a screen (null: none).</summary>
        private static MONSTERLineResult MonsterLines(List<int> screen, int bet)
        {
            List<List<int>> all = (List<List<int>>)typeof(MonsterGameMain).GetField("AllLinePosList", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
            List<MONSTERBingoLine> won = new List<MONSTERBingoLine>();
            for (int l = 0; l < all.Count; l++)
            {
                List<int> cells = all[l];
                int symbol = cells.Select(i => screen[i]).FirstOrDefault(x => x != MonsterWild);
                if (symbol == MonsterScatter || screen[cells[0]] == MonsterScatter)
                {
                    continue;
                }
                int count = 0;
                while (count < cells.Count && (screen[cells[count]] == symbol || screen[cells[count]] == MonsterWild))
                {
                    count++;
                }
                if (count >= 3)
                {
                    won.Add(new MONSTERBingoLine { lineID = l + 1, count = count, score = bet * (count - 2), screenidx = new List<int>(cells) });
                }
            }
            return won.Count == 0 ? null : new MONSTERLineResult { lines = won, totalscore = won.Sum(x => x.score) };
        }
    }

    public partial class Settings
    {
        public int MonsterOneBet = 100;        // coins of one MONSTER bet (the client's MonsterUI prefab data says the same)
        public int MonsterFreeGames = 5;       // free games before the choose round's runes add theirs (and added by 3 scatters in one)
        public int MonsterMaxFreeGames = 30;   // free games of one bonus at most
    }
}
