// The server stand-in's HOLMES replies: the spin (C_HOLMES_SLOT_SPIN) with its roulette and the roulette's prizes (coins,
// free games, the vault) and the machine's history (C_HOLMES_HISTORY_DATA); the debug command "bonus [coins|free|vault]"
// (Replies.SlotGames.cs) has the next spin draw until it starts the roulette (landing on that kind of slot).
// A screen is 6 reels of 6 rows (reel by reel, top row first) in the client's symbol pieces (HolmesSymbolData): each pair
// of reels is filled from the top with big symbols (1 to 7, 3 rows over both reels), bonus symbols (20, 2 rows over both
// reels, at most one a pair), straight symbols (10 to 12, 2 rows of one reel) and small ones (13 to 18); symbols 8 and 9
// stay out, as the client's reels leave them out. A bonus symbol in each of the 3 pairs starts the roulette. Free games
// show big symbols only, 9 among them: a pair of reels showing a 9 gives a clue.
// The game's code gives no pay values, so the rules are plain: each row is a line; its first 3 or more reels from the
// left showing one symbol pay the bet times that count. The roulette's 16 slots hold the vault (0, 8), the free games
// (4, 12) and, in between, the bet times 1 to 12. The free games (HolmesFreeGames) pay their lines times 1 and the
// clues found so far. The vault has 5 rounds of 9 boxes (a key, which ends the round, 2 alarms, an alarm clear and
// coins of the bet times 1 to 5), opened in order; 3 alarms end it with the coins found, 5 keys lead to 3 doors of
// 2, 3 and 5 times them. The win goes to the player's coins.
// A spin may be a big win (the shared rule and the "bigwin" debug command of Replies.SlotGames.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const int HolmesBonus = 20;
        private const int HolmesClue = 9;

        static void RegisterHolmes()
        {
            SeatGames["HOLMES"].Screen = HolmesDraw;
            SeatGames["HOLMES"].Verify = (s, m) => New(typeof(SHOLMESDoSeatVerifyResponse), "errorCode", OK, "symbol", m.Screen, "unfull", m.Unopen[0], "useItemId", "");
            Handlers[MessageTypeID.C_HOLMES_SLOT_SPIN] = HolmesSpin;
            On(MessageTypeID.C_HOLMES_HISTORY_DATA, SlotHistory<SHOLMESHistoryDataResponse, HOLMESDayHistory>("HOLMES"));
        }

        /// <summary>The pieces of a symbol (HolmesSymbolData.symbleTable).</summary>
        private static int[] HolmesPieces(int symbol)
        {
            return HolmesSymbolData.symbleTable[symbol];
        }

        /// <summary>A screen of 36 pieces.</summary>
        private static List<int> HolmesDraw(State state)
        {
            int[] screen = new int[36];
            for (int pair = 0; pair < 3; pair++)
            {
                int left = pair * 12, right = left + 6;
                bool hasBonus = false;
                for (int row = 0; row < 6;)
                {
                    int rest = 6 - row;
                    int pick = state.Random.Next(12);
                    if (pick == 11 && rest >= 2 && !hasBonus)
                    {
                        int[] p = HolmesPieces(HolmesBonus);
                        screen[left + row] = p[0];
                        screen[left + row + 1] = p[1];
                        screen[right + row] = p[2];
                        screen[right + row + 1] = p[3];
                        hasBonus = true;
                        row += 2;
                    }
                    else if (pick < 4 && rest >= 3)
                    {
                        int[] p = HolmesPieces(state.Random.Next(1, 8));
                        for (int i = 0; i < 3; i++)
                        {
                            screen[left + row + i] = p[i];
                            screen[right + row + i] = p[i + 3];
                        }
                        row += 3;
                    }
                    else if (pick >= 8 && rest >= 2)
                    {
                        // Two rows: a straight symbol on one reel or both, two small ones on the other.
                        int sides = state.Random.Next(1, 4);
                        foreach (int reel in new[] { left, right })
                        {
                            bool straight = (sides & (reel == left ? 1 : 2)) != 0;
                            int[] p = HolmesPieces(state.Random.Next(10, 13));
                            screen[reel + row] = straight ? p[0] : state.Random.Next(13, 19);
                            screen[reel + row + 1] = straight ? p[1] : state.Random.Next(13, 19);
                        }
                        row += 2;
                    }
                    else
                    {
                        screen[left + row] = state.Random.Next(13, 19);
                        screen[right + row] = state.Random.Next(13, 19);
                        row += 1;
                    }
                }
            }
            return screen.ToList();
        }

        /// <summary>A free game's screen: two big symbols a pair of reels, 1 to 7 or the clue, 9.</summary>
        private static List<int> HolmesFreeDraw(State state)
        {
            int[] screen = new int[36];
            for (int pair = 0; pair < 3; pair++)
            {
                for (int top = 0; top < 6; top += 3)
                {
                    int symbol = state.Random.Next(1, 9);
                    int[] p = HolmesPieces(symbol == 8 ? HolmesClue : symbol);
                    for (int i = 0; i < 3; i++)
                    {
                        screen[pair * 12 + top + i] = p[i];
                        screen[pair * 12 + 6 + top + i] = p[i + 3];
                    }
                }
            }
            return screen.ToList();
        }

        /// <summary>The rows whose first 3 or more reels show one symbol, each paying bet times that count times mul.</summary>
        private static HOLMESLineResult HolmesLineWins(List<int> screen, int bet, int mul)
        {
            HOLMESLineResult result = new HOLMESLineResult { lines = new List<HOLMESBingoLine>() };
            for (int row = 0; row < 6; row++)
            {
                List<int> cells = Enumerable.Range(0, 6).Select(reel => reel * 6 + row).ToList();
                int symbol = HolmesSymbolData.getSymbolDataDic[screen[cells[0]]]._SymbolID;
                int count = 1;
                while (count < 6 && HolmesSymbolData.getSymbolDataDic[screen[cells[count]]]._SymbolID == symbol)
                {
                    count++;
                }
                if (symbol != HolmesBonus && count >= 3)
                {
                    result.lines.Add(new HOLMESBingoLine { lineID = row + 1, count = count, score = bet * count * mul, screenidx = cells });
                    result.totalscore += bet * count * mul;
                }
            }
            return result;
        }

        /// <summary>The roulette landing on a slot and that slot's prize.</summary>
        private static HOLMESBonusResult HolmesRoulette(State state, int bet, int landing)
        {
            List<string> slots = new List<string>();
            for (int i = 0, cash = 1; i < 16; i++)
            {
                slots.Add(i % 8 == 0 ? "VAULT" : i % 4 == 0 ? "FREE" : (bet * cash++).ToString());
            }
            HOLMESBonusResult bonus = new HOLMESBonusResult { roulette = slots, rouletteBingoIDX = landing };
            if (slots[landing] == "FREE")
            {
                bonus.freeGames = new List<HOLMESFreeGameData>();
                int clues = 0;
                for (int i = 0; i < state.Settings.HolmesFreeGames; i++)
                {
                    List<int> screen = HolmesFreeDraw(state);
                    clues += Enumerable.Range(0, 3).Count(pair => screen.Skip(pair * 12).Take(6).Contains(HolmesClue));
                    HOLMESFreeGameData game = Make<HOLMESFreeGameData>("screenList", screen, "bingoLineMulti", 1 + clues);
                    game.lineResult = HolmesLineWins(screen, bet, game.bingoLineMulti);
                    bonus.freeGames.Add(game);
                    bonus.totalscore += game.lineResult.totalscore;
                }
            }
            else if (slots[landing] == "VAULT")
            {
                List<HOLMESBonusStage> stages = new List<HOLMESBonusStage>();
                int coins = 0, alarms = 0, keys = 0;
                for (int round = 0; round < 5; round++)
                {
                    List<int> blocks = new List<int> { (int)Holmes_VAULT.VAULTtype.BLOCK_KEY, (int)Holmes_VAULT.VAULTtype.BLOCK_ALARM,
                        (int)Holmes_VAULT.VAULTtype.BLOCK_ALARM, (int)Holmes_VAULT.VAULTtype.BLOCK_ALARM_CLEAR };
                    for (int i = 0; i < 5; i++)
                    {
                        blocks.Add(bet * state.Random.Next(1, 6));
                    }
                    blocks = blocks.OrderBy(x => state.Random.Next()).ToList();
                    stages.Add(Make<HOLMESBonusStage>("blocks", blocks));
                    // The boxes open in order: coins add up, an alarm clear starts the alarms again, the key ends the round.
                    for (int i = 0; alarms < 3 && keys == round; i++)
                    {
                        int b = blocks[i];
                        if (b >= 0) coins += b;
                        else if (b == (int)Holmes_VAULT.VAULTtype.BLOCK_KEY) keys++;
                        else if (b == (int)Holmes_VAULT.VAULTtype.BLOCK_ALARM) alarms++;
                        else alarms = 0;
                    }
                }
                List<int> doors = new List<int> { 20, 30, 50 }.OrderBy(x => state.Random.Next()).ToList();
                bonus.totalscore = keys == 5 ? coins * doors[0] / 10 : coins;
                bonus.bonusGame = Make<HOLMESBonusGameData>("stages", stages, "bigWinStage", Make<HOLMESBonusStage>("blocks", doors), "score", bonus.totalscore);
            }
            else
            {
                bonus.totalscore = int.Parse(slots[landing]);
            }
            return bonus;
        }

        private static void HolmesSpin(Session s, object o)
        {
            CHOLMESSpinRequest r = (CHOLMESSpinRequest)o;
            State state = s.Server.State;
            Machine m = s.Player.Seat;
            if (m == null || m.Game != "HOLMES" || m.SeatId != r.getSeatid())
            {
                s.Reply(MessageTypeID.C_HOLMES_SLOT_SPIN, Make<SHOLMESSpinResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST));
                return;
            }
            long bet = (long)r.getBetcount() * state.Settings.HolmesOneBet;
            if (r.getBetcount() <= 0 || bet > s.Player.Gold)
            {
                s.Reply(MessageTypeID.C_HOLMES_SLOT_SPIN, Make<SHOLMESSpinResponse>("errorCode", (int)MessageErrorCode.MONEY_NOT_ENOUGH));
                return;
            }
            Rewards.Bet(s.Server, s.Player, bet);
            s.Player.AutoSpin = r.getOption();
            PushGold(s);

            // A bonus symbol in each pair of reels starts the roulette; where it lands is the bonus round's kind.
            List<int> screen;
            int landing;
            int draws = 0;
            int big = BigWinDraw(s);
            do
            {
                screen = HolmesDraw(state);
                landing = Enumerable.Range(0, 3).All(pair => screen.Skip(pair * 12).Take(6).Contains(HolmesBonus)) ? state.Random.Next(16) : -1;
            }
            while (BigWinAgain(big, HolmesLineWins(screen, (int)bet, 1).totalscore, ref draws)
                || DrawAgain(s, landing < 0 ? null : landing % 8 == 0 ? "vault" : landing % 4 == 0 ? "free" : "coins", ref draws));
            HOLMESLineResult line = HolmesLineWins(screen, (int)bet, 1);
            HOLMESBonusResult bonus = landing < 0 ? null : HolmesRoulette(state, (int)bet, landing);
            line = HolmesLineWins(screen, (int)bet, BigWinPays(big, bet, line.totalscore, bonus == null ? 0 : bonus.totalscore));
            long win = line.totalscore + (bonus == null ? 0 : bonus.totalscore);
            m.Screen = screen;
            Day today = m.Record(bet, win, bonus != null);
            Rewards.Pay(s.Server, s.Player, "HOLMES", m.Id, bet, win);
            s.Reply(MessageTypeID.C_HOLMES_SLOT_SPIN, Make<SHOLMESSpinResponse>("errorCode", OK, "screensymbol", screen, "line", line, "bouns", bonus,
                "score", win.ToString(), "unfullCount", m.Unopen[0], "history", SlotDay<HOLMESDayHistory>(today)));
            if (win > 0)
            {
                PushGold(s);
            }
        }
    }

    public partial class Settings
    {
        public int HolmesOneBet = 100;      // coins of one HOLMES bet (the client's HolmesUI prefab data says the same)
        public int HolmesFreeGames = 8;     // free games the roulette's free-game slot gives
    }
}
