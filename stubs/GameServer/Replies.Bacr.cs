// Baccarat (BACR) replies: the table list, seat and verify with the table's init data, bets, leave; and the tables' rounds,
// run on a timer thread while someone sits (shuffle and burn, bet time, deal, open, hits by the drawing rules, result),
// pushed as the S_BACR_*_START broadcasts to the verified players of the table. Cards come from the seeded shoe;
// a bet is taken and the round paid with the game's own odds (Bacr_DataBase.Odds) through the settle step (Rewards.Bet,
// Rewards.Pay, for each character at the table) and the coins pushed as a player attribute.
using System;
using System.Collections.Generic;
using System.Threading;

namespace GameServer
{
    public static partial class Replies
    {
        /// <summary>Card indexes as BacrBasic.bin lists them: suit * 100 + rank, the back card and the red cut card.</summary>
        public const int BacrBackCard = 1, BacrRedCard = 2;
        private const int BacrOk = 1;
        private static readonly decimal[] BacrOdds = new Bacr_DataBase().Odds;

        static void RegisterBacr()
        {
            Chain(MessageTypeID.C_LOBBY_HALL_MACHINEDATA_REQUEST, (s, o) => ((CLobbyHallMachinedataRequest)o).getGamename() == "BACR", BacrTableList);
            Chain(MessageTypeID.C_SLOT_DM_DOSEAT, (s, o) => ((SDMDoSeatRequest)o).getGamename() == "BACR", BacrDoSeat);
            Chain(MessageTypeID.C_SLOT_DOSEAT_VERIFY, (s, o) => s.Player != null && s.Player.BacrTable != null && !s.Player.BacrVerified, BacrVerify);
            Chain(MessageTypeID.C_SLOT_GAMELEAVE, (s, o) => s.Player != null && s.Player.BacrTable != null, BacrLeave);
            if (!Handlers.ContainsKey(MessageTypeID.C_PLAYER_SWITCH_ZONE_REQUEST))
            {
                On(MessageTypeID.C_PLAYER_SWITCH_ZONE_REQUEST, SwitchZone);
            }
            On(MessageTypeID.C_BACR_PLAYER_BET_REQUEST, BacrBet);
        }

        /// <summary>Answers a request that several games send with this part's reply when the test holds, else hands it on.</summary>
        private static void Chain(MessageTypeID request, Func<Session, object, bool> mine, Action<Session, object> reply)
        {
            Action<Session, object> other;
            Handlers.TryGetValue(request, out other);
            Handlers[request] = (s, o) =>
            {
                if (mine(s, o))
                {
                    reply(s, o);
                }
                else if (other != null)
                {
                    other(s, o);
                }
                else
                {
                    Console.WriteLine("GameServer: no reply for {0}", request);
                }
            };
        }

        private static object SwitchZone(Session s, object o)
        {
            SPlayerSwitchZoneResponse r = new SPlayerSwitchZoneResponse();
            r.setErrorCode(OK);
            if (s.Player != null)
            {
                s.Player.VerifyCode = s.Server.State.NewCode();
                r.setVerifyCode(s.Player.VerifyCode);
            }
            return r;
        }

        private static void BacrTableList(Session s, object o)
        {
            State state = s.Server.State;
            SBarcHallListResponse r = new SBarcHallListResponse
            {
                errorCode = OK,
                tables = new List<BacrTableOption>(),
                tableUserCount = new Dictionary<string, int>(),
                gameResult = new Dictionary<string, List<BacrGameResult>>(),
                minBetValueMap = new Dictionary<string, int>(),
            };
            foreach (BacrTable t in state.BacrTables)
            {
                r.tables.Add(new BacrTableOption { halltype = t.Id, isTrial = false, maxUser = state.Settings.BacrMaxUser });
                r.tableUserCount[t.Id] = t.Seated.Count;
                r.gameResult[t.Id] = t.Records;
                r.minBetValueMap[t.Id] = state.Settings.BacrMinBet;
            }
            s.Send(MessageTypeID.S_BACR_DOORMAN_TABLE_LIST, r);
        }

        private static void BacrDoSeat(Session s, object o)
        {
            SDMDoSeatRequest r = (SDMDoSeatRequest)o;
            State state = s.Server.State;
            BacrTable t = state.BacrTables.Find(x => x.Id == r.getHalltype());
            SBacrDoSeatResponse reply = new SBacrDoSeatResponse { halltype = r.getHalltype(), targeModuleID = BasicSetting_AMFConfig.instance.GetModuleID("BACR") };
            if (t == null || s.Player == null)
            {
                reply.errorCode = (int)MessageErrorCode.BACR_PLAYER_NOT_IN_TABLE;
            }
            else if (t.Seated.Count >= state.Settings.BacrMaxUser)
            {
                reply.errorCode = (int)MessageErrorCode.BACR_PLAYER_NOT_IN_SPECIFY_TABLE;
            }
            else
            {
                reply.errorCode = OK;
                s.Player.BacrTable = t;
                s.Player.BacrVerified = false;
                t.Seated.Add(s.Player);
                if (t.Step == Bacr_DataBase.GamblingStep.SERVER_IDLE)
                {
                    BacrNextStep(s.Server, t);
                }
                if (!state.BacrRunning)
                {
                    state.BacrRunning = true;
                    Server server = s.Server;
                    new Thread(() => BacrLoop(server)) { IsBackground = true }.Start();
                }
            }
            s.Send(MessageTypeID.S_BACR_DOORMAN_DOSEAT_BACK, reply);
        }

        private static void BacrVerify(Session s, object o)
        {
            BacrTable t = s.Player.BacrTable;
            s.Player.BacrVerified = true;
            s.Send(MessageTypeID.S_BACR_DOSEATVERIFY, new SBacrDoSeatVerify { errorCode = BacrOk });
            int[] self;
            t.Bets.TryGetValue(s.Player, out self);
            bool cards = t.Step > Bacr_DataBase.GamblingStep.PLAYER_BET;
            List<int> indexes = new List<int>();
            if (cards)
            {
                t.PlayerCards.ForEach(c => indexes.Add(c.index));
                t.BankerCards.ForEach(c => indexes.Add(c.index));
            }
            s.Send(MessageTypeID.S_BACR_INIT_DATA, new SBacrInitData
            {
                roundNumber = t.RoundNumber,
                currentStep = (byte)t.Step,
                beginTime = t.StepBegin,
                nextStepBeginTime = t.NextStep,
                betInfoList = BetInfo(t.Totals()),
                selfBetInfoList = BetInfo(self ?? new int[5]),
                gameRecordList = t.Records,
                cardIndexList = indexes,
                playerCards = cards ? t.PlayerCards : new List<BacrCard>(),
                bankerCards = cards ? t.BankerCards : new List<BacrCard>(),
                redCardInShoe = t.RedOut,
                lastHand = t.RedOut,
                tableSetting = BacrSetting(s.Server.Settings, t.Id),
            });
        }

        private static BacrTableSettingInfo BacrSetting(Settings set, string id)
        {
            return new BacrTableSettingInfo
            {
                tableId = id,
                maxPlayer = set.BacrMaxUser,
                maxPlayerBetMoney = set.BacrMaxBet[0],
                maxPlayerPairBetMoney = set.BacrMaxBet[1],
                maxBankerPairBetMoney = set.BacrMaxBet[2],
                maxBankerBetMoney = set.BacrMaxBet[3],
                maxTieBetMoney = set.BacrMaxBet[4],
                minimizeBetValueInOnePart = set.BacrMinBet,
                coin1Value = set.BacrChips[0],
                coin2Value = set.BacrChips[1],
                coin3Value = set.BacrChips[2],
                coin4Value = set.BacrChips[3],
                coin5Value = set.BacrChips[4],
            };
        }

        private static List<BacrBetInfo> BetInfo(int[] bets)
        {
            List<BacrBetInfo> list = new List<BacrBetInfo>();
            for (int i = 0; i < bets.Length; i++)
            {
                if (bets[i] != 0)
                {
                    list.Add(new BacrBetInfo { betType = (byte)i, betValue = bets[i] });
                }
            }
            return list;
        }

        private static object BacrBet(Session s, object o)
        {
            CBacrPlayerBetRequest r = (CBacrPlayerBetRequest)o;
            Character c = s.Player;
            BacrTable t = c == null ? null : c.BacrTable;
            Settings set = s.Server.Settings;
            int[] bet = new int[5];
            long total = 0;
            int error = BacrOk;
            if (t == null || !c.BacrVerified)
            {
                error = (int)MessageErrorCode.BACR_PLAYER_NOT_IN_TABLE;
            }
            else if (t.Step != Bacr_DataBase.GamblingStep.PLAYER_BET || s.Server.State.Now() >= t.NextStep)
            {
                error = (int)MessageErrorCode.BACR_NOT_BET_STEP;
            }
            else if (t.Bets.ContainsKey(c))
            {
                error = (int)MessageErrorCode.BACR_CANT_DUPLICATE_BET;
            }
            foreach (BacrBetInfo b in r.betInfoList ?? new List<BacrBetInfo>())
            {
                if (error != BacrOk)
                {
                    break;
                }
                if (b.betType >= bet.Length)
                {
                    error = (int)MessageErrorCode.BACR_INVALID_BET_TYPE;
                }
                else if (bet[b.betType] != 0)
                {
                    error = (int)MessageErrorCode.BACR_DUPLICATE_BET_TYPE;
                }
                else if (b.betValue < set.BacrMinBet)
                {
                    error = (int)MessageErrorCode.BACR_BET_VALUE_LESS_THAN_ONE_PART_LOW_LIMIT;
                }
                else if (b.betValue > set.BacrMaxBet[b.betType])
                {
                    error = (int)MessageErrorCode.BACR_BET_VALUE_GREAT_THAN_HIGH_LIMIT;
                }
                else
                {
                    bet[b.betType] = b.betValue;
                    total += b.betValue;
                }
            }
            if (error == BacrOk && total == 0)
            {
                error = (int)MessageErrorCode.BACR_INVALID_BET_TYPE;
            }
            if (error == BacrOk && total > c.Gold)
            {
                error = (int)MessageErrorCode.MONEY_NOT_ENOUGH;
            }
            if (error == BacrOk)
            {
                Rewards.Bet(s.Server, c, total);
                t.Bets[c] = bet;
                PushGold(s, c);
                BacrPush(s.Server, t, MessageTypeID.S_BACR_BROADCAST_PLAYER_BET_INFO, new SBacrBroadcastPlayerBetInfo { betInfoList = BetInfo(t.Totals()) });
            }
            return new SBacrPlayerBetResult { errorCode = error };
        }

        private static void PushGold(Session s, Character c)
        {
            UpdateAttribute gold = new UpdateAttribute();
            gold.setId(PlayerAttributeType.GOLD_COIN);
            gold.setValue(c.Gold.ToString());
            SUpdatePlayerAttribute update = new SUpdatePlayerAttribute();
            update.setUpdatedAttrList(new List<UpdateAttribute> { gold });
            s.Send(MessageTypeID.S_ZONE_UPDATE_PLAYER_ATTRIBUTE, update);
        }

        private static void BacrLeave(Session s, object o)
        {
            BacrTable t = s.Player.BacrTable;
            t.Seated.Remove(s.Player);
            s.Player.BacrTable = null;
            s.Player.BacrVerified = false;
            SlotGameLeaveResponse r = new SlotGameLeaveResponse();
            r.setErrorCode(OK);
            r.setHalltype(t.Id);
            s.Send(MessageTypeID.S_SLOT_GAMELEAVEBACK, r);
        }

        /// <summary>Sends to the table's verified players that are still connected.</summary>
        private static void BacrPush(Server server, BacrTable t, MessageTypeID id, object body)
        {
            foreach (Session s in server.Sessions())
            {
                if (s.Player != null && s.Player.BacrTable == t && s.Player.BacrVerified)
                {
                    try
                    {
                        s.Send(id, body);
                    }
                    catch (Exception e) when (e is System.IO.IOException || e is ObjectDisposedException || e is InvalidOperationException)
                    {
                    }
                }
            }
        }

        private static void BacrLoop(Server server)
        {
            State state = server.State;
            while (true)
            {
                Thread.Sleep(100);
                lock (state)
                {
                    List<Session> sessions = server.Sessions();
                    bool anyone = false;
                    foreach (BacrTable t in state.BacrTables)
                    {
                        t.Seated.RemoveAll(c => !sessions.Exists(x => x.Player == c));
                        if (t.Seated.Count == 0)
                        {
                            t.Step = Bacr_DataBase.GamblingStep.SERVER_IDLE;
                            t.Bets.Clear();
                            continue;
                        }
                        anyone = true;
                        if (state.Now() >= t.NextStep)
                        {
                            BacrNextStep(server, t);
                        }
                    }
                    if (!anyone)
                    {
                        state.BacrRunning = false;
                        return;
                    }
                }
            }
        }

        private static void BacrNextStep(Server server, BacrTable t)
        {
            State state = server.State;
            Settings set = server.Settings;
            long now = state.Now();
            long card = set.BacrCardSeconds * 1000L;
            t.StepBegin = now;
            switch (t.Step)
            {
                case Bacr_DataBase.GamblingStep.SERVER_IDLE:
                case Bacr_DataBase.GamblingStep.CALCULATE_SCORE:
                    t.Round++;
                    if (t.Shoe.Count == 0 || t.RedOut)
                    {
                        BacrShuffle(state, t);
                        t.Step = Bacr_DataBase.GamblingStep.SHUFFLE_CARD;
                        t.NextStep = now + card;
                        BacrPush(server, t, MessageTypeID.S_BACR_SHUFFLE_START, new SBacrShuffleStart { stepBeginTime = now });
                        return;
                    }
                    BacrBetStart(server, t, now);
                    return;
                case Bacr_DataBase.GamblingStep.SHUFFLE_CARD:
                    BacrCard select = new BacrCard { index = t.Shoe[t.Next++] };
                    int burn = BacrValue(select.index) == 0 ? 10 : BacrValue(select.index);
                    t.Next += burn;
                    t.Step = Bacr_DataBase.GamblingStep.DISCARD;
                    t.NextStep = now + card;
                    BacrPush(server, t, MessageTypeID.S_BACR_DISCARD_START, new SBacrDiscardStart { stepBeginTime = now, selectCard = select, discardCount = (byte)burn });
                    return;
                case Bacr_DataBase.GamblingStep.DISCARD:
                    BacrBetStart(server, t, now);
                    return;
                case Bacr_DataBase.GamblingStep.PLAYER_BET:
                    List<BacrCard> dealt = new List<BacrCard>();
                    t.PlayerCards.Clear();
                    t.BankerCards.Clear();
                    for (int i = 0; i < 4; i++)
                    {
                        (i % 2 == 0 ? t.PlayerCards : t.BankerCards).Add(BacrDraw(t, dealt));
                    }
                    t.PlayerHits.Clear();
                    t.BankerHits.Clear();
                    BacrHits(t);
                    List<int> indexes = new List<int>();
                    dealt.ForEach(c => indexes.Add(c.index));
                    t.PlayerHits.ForEach(c => indexes.Add(c.index));
                    t.BankerHits.ForEach(c => indexes.Add(c.index));
                    t.Step = Bacr_DataBase.GamblingStep.DEALT;
                    t.NextStep = now + card;
                    BacrPush(server, t, MessageTypeID.S_BACR_DEALT_START, new SBacrDealtStart { stepBeginTime = now, cardIndexList = indexes, dealtCardList = dealt, redCardInShoe = t.RedOut });
                    return;
                case Bacr_DataBase.GamblingStep.DEALT:
                    t.Step = Bacr_DataBase.GamblingStep.OPEN_CARD;
                    t.NextStep = now + card + card / 2;
                    BacrPush(server, t, MessageTypeID.S_BACR_OPEN_CARD_START, new SBacrOpenCardStart { stepBeginTime = now });
                    return;
                case Bacr_DataBase.GamblingStep.OPEN_CARD:
                    if (t.PlayerHits.Count + t.BankerHits.Count > 0)
                    {
                        t.Step = Bacr_DataBase.GamblingStep.HITS;
                        t.NextStep = now + card;
                        t.PlayerHits.ForEach(c => { if (c.index != BacrRedCard) t.PlayerCards.Add(c); });
                        t.BankerHits.ForEach(c => { if (c.index != BacrRedCard) t.BankerCards.Add(c); });
                        BacrPush(server, t, MessageTypeID.S_BACR_HITS_START, new SBacrHitsStart { stepBeginTime = now, playerCards = t.PlayerHits, bankerCards = t.BankerHits, redCardInShoe = t.RedOut });
                        return;
                    }
                    BacrScore(server, t, now);
                    return;
                case Bacr_DataBase.GamblingStep.HITS:
                    BacrScore(server, t, now);
                    return;
            }
        }

        private static void BacrBetStart(Server server, BacrTable t, long now)
        {
            t.Bets.Clear();
            t.PlayerCards.Clear();
            t.BankerCards.Clear();
            t.Step = Bacr_DataBase.GamblingStep.PLAYER_BET;
            t.NextStep = now + server.Settings.BacrBetSeconds * 1000L;
            BacrPush(server, t, MessageTypeID.S_BACR_PLAYER_BET_START, new SBacrPlayerBetStart { stepBeginTime = now, roundNumber = t.RoundNumber, betStepEndTime = t.NextStep });
        }

        private static void BacrShuffle(State state, BacrTable t)
        {
            t.Shoe.Clear();
            for (int deck = 0; deck < state.Settings.BacrDecks; deck++)
            {
                for (int suit = 1; suit <= 4; suit++)
                {
                    for (int rank = 1; rank <= 13; rank++)
                    {
                        t.Shoe.Add(suit * 100 + rank);
                    }
                }
            }
            for (int i = t.Shoe.Count - 1; i > 0; i--)
            {
                int j = state.Random.Next(i + 1);
                int x = t.Shoe[i];
                t.Shoe[i] = t.Shoe[j];
                t.Shoe[j] = x;
            }
            t.Shoe.Insert(t.Shoe.Count - state.Settings.BacrCutCards, BacrRedCard);
            t.Next = 0;
            t.RedOut = false;
            t.Records.Clear();
        }

        /// <summary>The next card of the shoe; the red cut card, when it comes, goes into the list first and marks the shoe's last hand.</summary>
        private static BacrCard BacrDraw(BacrTable t, List<BacrCard> shown)
        {
            BacrCard c = new BacrCard { index = t.Shoe[t.Next++] };
            if (c.index == BacrRedCard)
            {
                t.RedOut = true;
                shown.Add(c);
                c = new BacrCard { index = t.Shoe[t.Next++] };
            }
            shown.Add(c);
            return c;
        }

        public static int BacrValue(int index)
        {
            int rank = index % 100;
            return rank >= 10 ? 0 : rank;
        }

        public static int BacrPoint(List<BacrCard> cards)
        {
            int point = 0;
            cards.ForEach(c => point += BacrValue(c.index));
            return point % 10;
        }

        /// <summary>The third-card rules: a natural stands; the player draws on 0-5; the banker by its total and the player's third card.</summary>
        private static void BacrHits(BacrTable t)
        {
            int p = BacrPoint(t.PlayerCards);
            int b = BacrPoint(t.BankerCards);
            if (p >= 8 || b >= 8)
            {
                return;
            }
            int third = -1;
            if (p <= 5)
            {
                List<BacrCard> hit = new List<BacrCard>();
                third = BacrValue(BacrDraw(t, hit).index);
                t.PlayerHits.AddRange(hit);
            }
            bool bankerDraws = third < 0 ? b <= 5
                : b <= 2 || (b == 3 && third != 8) || (b == 4 && third >= 2 && third <= 7)
                  || (b == 5 && third >= 4 && third <= 7) || (b == 6 && third >= 6 && third <= 7);
            if (bankerDraws)
            {
                BacrDraw(t, t.BankerHits);
            }
        }

        private static void BacrScore(Server server, BacrTable t, long now)
        {
            int p = BacrPoint(t.PlayerCards);
            int b = BacrPoint(t.BankerCards);
            BacrGameResult result = new BacrGameResult
            {
                Winner = (byte)(p > b ? Bacr_Table.TableArea.Player : p < b ? Bacr_Table.TableArea.Banker : Bacr_Table.TableArea.Tie),
                PlayerPair = t.PlayerCards[0].index % 100 == t.PlayerCards[1].index % 100,
                BankerPair = t.BankerCards[0].index % 100 == t.BankerCards[1].index % 100,
            };
            t.Records.Add(result);
            t.Step = Bacr_DataBase.GamblingStep.CALCULATE_SCORE;
            t.NextStep = now + server.Settings.BacrScoreSeconds * 1000L;
            bool[] win = new bool[5];
            win[result.Winner] = true;
            win[(int)Bacr_Table.TableArea.PlayerPair] = result.PlayerPair;
            win[(int)Bacr_Table.TableArea.BankerPair] = result.BankerPair;
            BacrPush(server, t, MessageTypeID.S_BACR_CALCULATE_SCORE_START, new SBacrCalculateScoreStart
            {
                stepBeginTime = now,
                gameResult = result,
                playerPayRate = BacrOdds[(int)Bacr_Table.TableArea.Player].ToString(),
                playerPairPayRate = BacrOdds[(int)Bacr_Table.TableArea.PlayerPair].ToString(),
                bankerPairPayRate = BacrOdds[(int)Bacr_Table.TableArea.BankerPair].ToString(),
                bankerPayRate = BacrOdds[(int)Bacr_Table.TableArea.Banker].ToString(),
                tiePayRate = BacrOdds[(int)Bacr_Table.TableArea.Tie].ToString(),
            });
            foreach (KeyValuePair<Character, int[]> bet in t.Bets)
            {
                decimal pay = 0;
                long total = 0;
                for (int i = 0; i < 5; i++)
                {
                    total += bet.Value[i];
                    if (win[i])
                    {
                        pay += bet.Value[i] + bet.Value[i] * BacrOdds[i];
                    }
                }
                Rewards.Pay(server, bet.Key, "BACR", server.State.BacrTables.IndexOf(t) + 1, total, (long)pay);
                if (pay > 0)
                {
                    foreach (Session s in server.Sessions())
                    {
                        if (s.Player == bet.Key)
                        {
                            PushGold(s, bet.Key);
                        }
                    }
                }
            }
        }
    }
}
