// Mahjong (MGDH) replies: the hall's seat list and seat pushes, sitting down (the rollback request names the seat;
// a seat left between hands resumes with the bet count it had), auto-play, history, leaving or keeping the seat;
// and the hand: the player (seat 0) against the server's seat (1) from a wall shuffled with State.Random. The
// server's seat plays plainly: it draws, discards its least connected tile, wins when it can and claims nothing.
// The player is offered what the rules allow (chow, pong, kong, ready with a closed hand, win), auto-play takes the
// first offer and discards as the server's seat does. A win's fans are those the reply class names (all chows,
// all simples, seat and round wind, the three dragons); it pays the bet times the bet menu's tier (by
// MGDH_Utility.CheckFangType) at the finish, after the guessing game (double or nothing, dragons x3..x5, as
// ChallengeBoard scores them) has had its turns. The bet and the win go through the settle step (Rewards.Bet at the
// start, Rewards.Pay at the finish).
// The player's win is the jackpot at one in MgdhJackpotOdds: it pays the bet times MgdhJackpotRate (isJP), no guessing.
// Grand slam (the machine's bonus): a hand at a bet count of 3 or more starts it at its finish at one in
// MgdhGrandSlamOdds (isMG); its hands take no bet and pay the grand slam's share of the bet count (MGDH_BetMenu's bands:
// 1 for 3-5, 2 for 6-9, 4 from 10) times the hall's bet money times the bet menu's grand slam tier; it goes on while
// the player wins its hands. Debug commands: "mgdh grandslam" (the next hand's finish starts it), "mgdh jackpot" (the
// player's next win), "mgdh deal <13 tiles> <13 tiles> [<tiles>]" (the next hand deals these to the player and the
// server's seat, and the wall starts with the third list; tiles 0-33, comma-separated).
using System;
using System.Collections.Generic;
using System.Linq;
using SangoGame;

namespace GameServer
{
    public static partial class Replies
    {
        private const string Mgdh = "MGDH";
        private static readonly int[] MgdhTierPay = { 1, 2, 3, 5, 8, 15, 30, 50 };     // MGDH_BetMenu.UpdateRewardText
        private static readonly int[] MgdhSlamTierPay = { 1, 2, 3, 5, 8, 10, 15, 20 };  // the same, in grand slam

        static void RegisterMgdh()
        {
            HallLists[Mgdh] = MgdhHallList;
            SeatGames[Mgdh] = new SeatGame
            {
                UpdateId = MessageTypeID.S_MGDH_HALL_SEAT_STAT_CHANGE,
                Push = m => Make<SMGDHDoorManSeatStatChangeResponse>("gameName", Mgdh, "data", MgdhSeats(new[] { m }), "errorCode", OK),
            };
            On(MessageTypeID.C_MGDH_GAME_ROLL_BACK, MgdhSit);
            On(MessageTypeID.C_MGDH_GAME_LEAVESEAT, MgdhLeave);
            On(MessageTypeID.C_GAME_AUTO_PLAY, (s, o) =>
            {
                MgdhTable t = MgdhTableOf(s);
                if (t != null)
                {
                    t.AutoPlay = Field<bool>(o, "isOpen");
                }
                return Make<SMGCHAutoPlayResponse>("errorCode", t == null ? (int)MessageErrorCode.GAME_NOT_YOU_SEAT : OK);
            });
            On(MessageTypeID.C_MGDH_GAME_HISTORY_RECORD, MgdhHistory);
            On(MessageTypeID.C_GAME_MGDH_START, MgdhStart);
            On(MessageTypeID.C_GAME_MGDH_CHANGEPAI, MgdhChange);
            On(MessageTypeID.C_GAME_MGDH_MOPAI, MgdhDraw);
            On(MessageTypeID.C_GAME_DROP_PAI, (s, o) => MgdhDiscard(s, o, false));
            On(MessageTypeID.C_GAME_TINGPAI, (s, o) => MgdhDiscard(s, o, true));
            On(MessageTypeID.C_GAME_CHIBONGUN, MgdhMeldReply);
            On(MessageTypeID.C_GAME_HUPAI, MgdhWin);
            On(MessageTypeID.C_GAME_DRAW, MgdhDrawGame);
            On(MessageTypeID.C_GAME_HAIDILAOYUE, MgdhHaidi);
            On(MessageTypeID.C_GAME_DONDEN, MgdhSwap);
            On(MessageTypeID.C_GAME_PK, MgdhGuess);
            On(MessageTypeID.C_GAME_FINFISH, MgdhFinish);
            DebugCommands["mgdh"] = DebugMgdh;
        }

        /// <summary>The grand slam's share of a bet count (MGDH_BetMenu.SetBetMoney).</summary>
        private static int MgdhSlamCount(int betCount)
        {
            return betCount >= 10 ? 4 : betCount >= 6 ? 2 : betCount >= 3 ? 1 : 0;
        }

        private static MGDH_RowData MgdhRow(string hall)
        {
            return hall == "FREE" ? MGDH_Utility.AMFConfig.Free : hall == "RICH" ? MGDH_Utility.AMFConfig.Rich : MGDH_Utility.AMFConfig.Normal;
        }

        #region seats

        private static List<MGDHSeatData> MgdhSeats(IEnumerable<Machine> machines)
        {
            return machines.Select(m => Make<MGDHSeatData>("seatId", m.SeatId, "machineid", m.Id, "stat", m.Stat, "halltype", m.Hall,
                "nickName", m.Player == null ? "" : m.Player.Name, "keepguid", m.Player == null ? "" : m.Player.Guid.ToString(),
                "gender", m.Player != null && m.Player.Gender,
                "hisotry", new MGDHSimpleHistoryData { unopen_mgdh_round = m.Unopen[0], mgdh_top_round = m.Unopen.Max(), mgdh_history = m.Unopen.Skip(1).ToList() })).ToList();
        }

        private static void MgdhHallList(Session s, CLobbyHallMachinedataRequest r)
        {
            s.Player.MgdhHall = r.getHalltype();
            List<Machine> all = s.Server.State.Machines(Mgdh, r.getHalltype());
            IEnumerable<Machine> pages = all.Skip((r.getPageFrom() - 1) * SeatList.seatCountOfPage).Take((r.getPageTo() - r.getPageFrom() + 1) * SeatList.seatCountOfPage);
            s.Send(MessageTypeID.S_MGDH_HALL_MACHINEDATA, Make<SMGDHHallMachineDataResponse>("errorCode", OK, "totalseat", all.Count, "seatData", MgdhSeats(pages)));
        }

        /// <summary>The table the player sits at, if a mahjong one.</summary>
        private static MgdhTable MgdhTableOf(Session s)
        {
            Machine m = s.Player == null ? null : s.Player.Seat;
            return m == null || m.Game != Mgdh ? null : s.Server.State.MgdhTable(m);
        }

        /// <summary>Sits at the named seat of the hall the player keeps a seat in or looked at last (no seat: any free one),
        /// and answers with what there is to resume: a hand (or a grand slam) broken off is given up, so only the bet count
        /// carries on.</summary>
        private static object MgdhSit(Session s, object o)
        {
            State state = s.Server.State;
            string seat = Field<string>(o, "seatId");
            SimpleKeepData kept = s.Player.Kept.Find(k => k.game == Mgdh && k.seatid == seat);
            string hall = kept != null ? kept.halltype : s.Player.MgdhHall;
            Machine m = null;
            int error = hall == null ? (int)MessageErrorCode.SEAT_NOT_EXIST : TakeSeat(s, Mgdh, hall, seat, out m);
            if (error != OK)
            {
                return Make<SMGDHGameRollBackResponse>("errorCode", error);
            }
            MgdhTable t = state.MgdhTable(m);
            t.Hand = null;
            t.GrandSlam = false;
            return Make<SMGDHGameRollBackResponse>("errorCode", OK, "nowstat", MGDH_RollBack.EServerState.STAT_END.ToString(),
                "player", new MGDHGameRollBackData(), "robot", new MGDHGameRollBackData(),
                "betcount", t.BetCount > 0 ? t.BetCount : MgdhRow(m.Hall).minMGbetLimit);
        }

        private static object MgdhLeave(Session s, object o)
        {
            Machine m = s.Player.Seat;
            if (m != null && m.Game == Mgdh)
            {
                s.Server.State.MgdhTable(m).Hand = null;
            }
            string seat = Field<string>(o, "seatId");
            return Make<SMGDHGameLeaveSeatResponse>("errorCode", m == null || m.Game != Mgdh ? (int)MessageErrorCode.SEAT_NOT_EXIST : Leave(s, seat, Field<bool>(o, "isKeep")), "seatId", seat);
        }

        private static object MgdhHistory(Session s, object o)
        {
            Machine m = s.Player.Seat;
            if (m == null || m.Game != Mgdh)
            {
                return Make<SMGDHGameHistoryResponse>("errorCode", (int)MessageErrorCode.GAME_NOT_YOU_SEAT);
            }
            m.Today();
            return Make<SMGDHGameHistoryResponse>("errorCode", OK, "unOpenMGHistory", new List<int>(m.Unopen), "unOpenMgStack", m.Unopen[0], "mgTopCombo", 0,
                "dayHistory", m.Days.ConvertAll(d => new MGDHHistoryEveryDay { time = d.Date, inMgStack = d.Bonus, totalbet = d.Bet, score = d.Payout, round = d.Spins }),
                "pkHistory", s.Server.State.MgdhTable(m).Guesses);
        }

        #endregion

        #region tiles

        private static int Count(List<int> tiles, int t)
        {
            return tiles.Count(x => x == t);
        }

        private static List<int> Without(List<int> tiles, int t)
        {
            List<int> rest = new List<int>(tiles);
            rest.Remove(t);
            return rest;
        }

        private static List<int> With(List<int> tiles, int t)
        {
            List<int> all = new List<int>(tiles) { t };
            all.Sort();
            return all;
        }

        /// <summary>What the seat may do with the other seat's discard t: [a, b] for a chow or pong, [t, t, t] for a kong.</summary>
        private static List<List<int>> MgdhClaims(List<int> hand, int t)
        {
            List<List<int>> claims = new List<List<int>>();
            if (t < 27)
            {
                int rank = t % 9;
                foreach (int[] pair in new[] { new[] { -2, -1 }, new[] { -1, 1 }, new[] { 1, 2 } })
                {
                    if (rank + pair[0] >= 0 && rank + pair[1] <= 8 && hand.Contains(t + pair[0]) && hand.Contains(t + pair[1]))
                    {
                        claims.Add(new List<int> { t + pair[0], t + pair[1] });
                    }
                }
            }
            if (Count(hand, t) >= 2)
            {
                claims.Add(new List<int> { t, t });
            }
            if (Count(hand, t) >= 3)
            {
                claims.Add(new List<int> { t, t, t });
            }
            return claims;
        }

        /// <summary>The kongs a seat holding a drawn tile may make: four alike in hand, or the drawn tile onto its pong (the
        /// client adds the tile just drawn).</summary>
        private static List<List<int>> MgdhKongs(MgdhHand h, int seat)
        {
            List<int> hand = h.Hands[seat];
            List<List<int>> kongs = hand.Distinct().Where(t => Count(hand, t) == 4).Select(t => new List<int> { t, t, t, t }).ToList();
            kongs.AddRange(h.Melds[seat].Where(x => x.Type == 4 && x.Tiles[0] == h.LastDraw && hand.Contains(h.LastDraw)).Select(x => new List<int> { x.Tiles[0], x.Tiles[0], x.Tiles[0], x.Tiles[0] }));
            return kongs;
        }

        /// <summary>The discard that leaves the seat ready, if any (ready needs a closed hand: concealed kongs only).</summary>
        private static int MgdhReadyDiscard(MgdhHand h, int seat)
        {
            if (h.Ready[seat] || h.Melds[seat].Any(x => x.Type != 5))
            {
                return -1;
            }
            foreach (int t in h.Hands[seat].Distinct())
            {
                if (MGDH_Utility.IsReadyPai(Without(h.Hands[seat], t)))
                {
                    return t;
                }
            }
            return -1;
        }

        /// <summary>The plain play's discard: a ready seat lets its drawn tile go; else the tile with the fewest
        /// like or neighbouring tiles in hand.</summary>
        private static int MgdhPlainDiscard(MgdhHand h, int seat)
        {
            List<int> hand = h.Hands[seat];
            if (h.Ready[seat] && hand.Contains(h.LastDraw))
            {
                return h.LastDraw;
            }
            Func<int, int> worth = t => 3 * (Count(hand, t) - 1) + (t >= 27 ? 0 :
                2 * ((t % 9 > 0 && hand.Contains(t - 1) ? 1 : 0) + (t % 9 < 8 && hand.Contains(t + 1) ? 1 : 0))
                + (t % 9 > 1 && hand.Contains(t - 2) ? 1 : 0) + (t % 9 < 7 && hand.Contains(t + 2) ? 1 : 0));
            return hand.OrderBy(worth).ThenByDescending(t => t).First();
        }

        private static int MgdhDrawTile(MgdhHand h, int seat)
        {
            int t = h.Wall[0];
            h.Wall.RemoveAt(0);
            h.Hands[seat].Add(t);
            h.Hands[seat].Sort();
            h.LastDraw = t;
            h.Turn = seat;
            h.Step = MgdhStep.Discard;
            h.RobKong = -1;
            return t;
        }

        /// <summary>A bao tile from the wall's end, with the hidden one below it.</summary>
        private static void MgdhAddBao(MgdhHand h)
        {
            h.Bao.Add(h.Wall[h.Wall.Count - 1]);
            h.Dark.Add(h.Wall[h.Wall.Count - 2]);
            h.Wall.RemoveRange(h.Wall.Count - 2, 2);
        }

        /// <summary>The draw reply for the seat that just drew: its win, kong and ready chances.</summary>
        private static SMGDHGameMoPaiResponse MgdhDrawReply(MgdhHand h, int tile)
        {
            int seat = h.Turn;
            SMGDHGameMoPaiResponse r = Make<SMGDHGameMoPaiResponse>("errorCode", OK, "paiID", tile, "truner", seat,
                "isHu", MGDH_Utility.IsHuPai(h.Hands[seat]), "gunId", new List<List<int>>());
            if (seat == 0)
            {
                List<List<int>> kongs = h.Ready[0] ? new List<List<int>>() : MgdhKongs(h, 0);
                bool ready = MgdhReadyDiscard(h, 0) >= 0;
                r.setHasGun(kongs.Count > 0);
                r.setGunId(kongs);
                r.setTing(ready);
                r.setRich(ready);
            }
            return r;
        }

        #endregion

        #region the hand

        /// <summary>The hand in play at the player's table, if it is at one of these steps.</summary>
        private static MgdhHand MgdhHandOf(Session s, params MgdhStep[] steps)
        {
            MgdhTable t = MgdhTableOf(s);
            return t == null || t.Hand == null || (steps.Length > 0 && !steps.Contains(t.Hand.Step)) ? null : t.Hand;
        }

        private static object MgdhStart(Session s, object o)
        {
            State state = s.Server.State;
            MgdhTable t = MgdhTableOf(s);
            int betCount = Field<int>(o, "bet");
            MGDH_RowData row = t == null ? null : MgdhRow(s.Player.Seat.Hall);
            int error = OK;
            if (t == null)
            {
                error = (int)MessageErrorCode.GAME_NOT_YOU_SEAT;
            }
            else if (betCount < Math.Min(row.minBetLimit, row.minMGbetLimit) || betCount > row.maxBetLimit)
            {
                error = (int)MessageErrorCode.GAME_MAX_BET_ERROR;
            }
            else if (!t.GrandSlam && s.Player.Gold < (long)betCount * row.defBetMoney)
            {
                error = (int)MessageErrorCode.GAME_BET_MONEY_ERROR;
            }
            if (error != OK)
            {
                return Make<SMGDHGameStartResponse>("errorCode", error);
            }
            MgdhHand h = new MgdhHand { BetCount = betCount, Bet = (long)betCount * row.defBetMoney, Dondens = row.maxDonden, GrandSlam = t.GrandSlam };
            List<int> tiles = Enumerable.Range(0, 34 * 4).Select(i => i / 4).ToList();
            if (state.MgdhDeal != null)
            {
                state.MgdhDeal.ForEach(x => tiles.Remove(x));
                h.Wall.AddRange(state.MgdhDeal);
                state.MgdhDeal = null;
            }
            while (tiles.Count > 0)
            {
                int i = state.Random.Next(tiles.Count);
                h.Wall.Add(tiles[i]);
                tiles.RemoveAt(i);
            }
            for (int seat = 0; seat < 2; seat++)
            {
                h.Hands[seat].AddRange(h.Wall.GetRange(0, 13));
                h.Wall.RemoveRange(0, 13);
                h.Hands[seat].Sort();
            }
            MgdhAddBao(h);
            t.Hand = h;
            t.BetCount = betCount;
            if (!h.GrandSlam)
            {
                Rewards.Bet(s.Server, s.Player, h.Bet);
                PushGold(s);
            }
            return Make<SMGDHGameStartResponse>("errorCode", OK, "handPai", new List<int>(h.Hands[0]), "boPai", new List<int>(h.Bao));
        }

        /// <summary>The player's swap: the tiles at the given places of the sorted hand go back under the wall and as
        /// many come from its front; then the player draws the first tile of the hand.</summary>
        private static object MgdhChange(Session s, object o)
        {
            MgdhHand h = MgdhHandOf(s, MgdhStep.Change);
            List<int> places = Field<List<int>>(o, "changeindex") ?? new List<int>();
            if (h == null || places.Any(i => i < 0 || i >= h.Hands[0].Count) || places.Distinct().Count() != places.Count)
            {
                return Make<SMGDHGameChangePaiResponse>("errorCode", (int)(h == null ? MessageErrorCode.GAME_STAT_ERROR : MessageErrorCode.GAME_INDEX_OUT));
            }
            List<int> hand = h.Hands[0];
            foreach (int i in places.OrderByDescending(i => i))
            {
                h.Wall.Insert(h.Wall.Count - 1, hand[i]);
                hand[i] = h.Wall[0];
                h.Wall.RemoveAt(0);
            }
            hand.Sort();
            List<int> changed = new List<int>(hand);
            int tile = MgdhDrawTile(h, 0);
            SMGDHGameMoPaiResponse draw = MgdhDrawReply(h, tile);
            return Make<SMGDHGameChangePaiResponse>("errorCode", OK, "handPai", changed, "mopaiID", tile, "isTing", draw.getTing(), "isRich", draw.getRich(),
                "isHu", draw.getHu(), "hasGun", draw.isHasGun(), "gunId", draw.getGunId());
        }

        /// <summary>The draw of the seat whose turn it is (the claiming seat that lets the discard go, or after a kong; the
        /// player's first draw when auto-play skips the swap).</summary>
        private static object MgdhDraw(Session s, object o)
        {
            MgdhHand h = MgdhHandOf(s, MgdhStep.Draw, MgdhStep.Claim, MgdhStep.Change);
            if (h == null || h.Wall.Count <= 2)
            {
                return Make<SMGDHGameMoPaiResponse>("errorCode", (int)MessageErrorCode.GAME_STAT_ERROR);
            }
            return MgdhDrawReply(h, MgdhDrawTile(h, h.Turn));
        }

        /// <summary>A discard, or with ready a discard that leaves the seat ready. The player names its tile unless
        /// auto-play is on; the server's seat and auto-play get the plain play's choice.</summary>
        private static object MgdhDiscard(Session s, object o, bool ready)
        {
            MgdhTable table = MgdhTableOf(s);
            MgdhHand h = MgdhHandOf(s, MgdhStep.Discard);
            int seat = h == null ? 0 : h.Turn;
            bool chosen = h != null && seat == 0 && !table.AutoPlay && (ready ? Field<bool>(o, "touchting") : true);
            int tile = h == null ? -1 : chosen ? Field<int>(o, ready ? "dropid" : "dropId") : ready ? MgdhReadyDiscard(h, seat) : MgdhPlainDiscard(h, seat);
            int error = OK;
            if (h == null)
            {
                error = (int)MessageErrorCode.GAME_STAT_ERROR;
            }
            else if (!h.Hands[seat].Contains(tile))
            {
                error = (int)MessageErrorCode.GAME_PAI_NOT_FIND;
            }
            else if (ready && (h.Ready[seat] || !MGDH_Utility.IsReadyPai(Without(h.Hands[seat], tile)) || h.Melds[seat].Any(x => x.Type != 5)))
            {
                error = (int)(h.Ready[seat] ? MessageErrorCode.GAME_ALREADY_TING : MessageErrorCode.GAME_NOT_TINGPAI);
            }
            if (error != OK)
            {
                return ready ? (object)Make<SMGDHGameTingPaiResponse>("errorCode", error) : Make<SMGDHGameDropPaiResponse>("errorCode", error);
            }
            int other = 1 - seat;
            h.Hands[seat].Remove(tile);
            h.Drops[seat].Add(tile);
            h.LastDrop = tile;
            h.Turn = other;
            h.Step = MgdhStep.Claim;
            h.Ready[seat] |= ready;
            // The player is offered what the rules allow (a ready player only the win); the server's seat claims nothing.
            bool win = MGDH_Utility.IsHuPai(With(h.Hands[other], tile));
            List<List<int>> claims = other == 0 && !h.Ready[0] ? MgdhClaims(h.Hands[0], tile) : new List<List<int>>();
            if (!ready)
            {
                return Make<SMGDHGameDropPaiResponse>("errorCode", OK, "paiId", tile, "truner", other, "isHu", win, "chibongun", claims);
            }
            return Make<SMGDHGameTingPaiResponse>("errorCode", OK, "success", true, "isTing", true, "isRich", true, "dropId", tile, "isHu", win,
                "tingPai", Enumerable.Range(0, 34).Where(x => MGDH_Utility.IsHuPai(With(h.Hands[seat], x))).ToList(),
                "handpai", new List<int>(h.Hands[1]), "blend", claims);
        }

        /// <summary>A chow, pong or kong on the other seat's discard, or a kong of the seat holding a drawn tile. Without
        /// a named meld (auto-play, the server's seat) the first one the rules allow.</summary>
        private static object MgdhMeldReply(Session s, object o)
        {
            MgdhHand h = MgdhHandOf(s, MgdhStep.Claim, MgdhStep.Discard);
            List<int> named = Field<List<int>>(o, "blend");
            int type = Field<int>(o, "type");
            List<int> meld = null;
            int seat = h == null ? 0 : h.Turn;
            if (h != null && h.Step == MgdhStep.Claim)
            {
                List<List<int>> claims = seat == 0 && !h.Ready[0] ? MgdhClaims(h.Hands[0], h.LastDrop) : new List<List<int>>();
                List<int> taken = named == null || named.Count == 0 ? claims.FirstOrDefault() : Without(named, h.LastDrop);
                if (taken != null && claims.Any(c => c.OrderBy(x => x).SequenceEqual(taken.OrderBy(x => x))))
                {
                    meld = With(taken, h.LastDrop);
                    type = taken.Count == 3 ? 6 : taken[0] == taken[1] ? 4 : 3;
                }
            }
            else if (h != null)
            {
                List<List<int>> kongs = seat == 0 && !h.Ready[0] ? MgdhKongs(h, 0) : new List<List<int>>();
                meld = named == null || named.Count == 0 ? kongs.FirstOrDefault() : kongs.Find(k => k[0] == named[0]);
                type = meld != null && Count(h.Hands[seat], meld[0]) == 4 ? 5 : 6;
            }
            if (meld == null)
            {
                return Make<SMGDHGameChiBonGunResponse>("errorCode", (int)(h == null ? MessageErrorCode.GAME_STAT_ERROR : MessageErrorCode.GAME_MERGE_NOT_FOUND));
            }
            bool robbable = false;
            if (h.Step == MgdhStep.Claim)
            {
                h.Drops[1 - seat].RemoveAt(h.Drops[1 - seat].Count - 1);
                foreach (int tile in Without(meld, h.LastDrop))
                {
                    h.Hands[seat].Remove(tile);
                }
                h.Melds[seat].Add(new MgdhMeld { Type = type, Tiles = meld });
                h.Step = type == 6 ? MgdhStep.Draw : MgdhStep.Discard;
            }
            else if (type == 5)
            {
                h.Hands[seat].RemoveAll(x => x == meld[0]);
                h.Melds[seat].Add(new MgdhMeld { Type = 5, Tiles = meld });
                h.Step = MgdhStep.Draw;
            }
            else
            {
                h.Hands[seat].Remove(meld[0]);
                h.Melds[seat].Find(x => x.Type == 4 && x.Tiles[0] == meld[0]).Type = 6;
                h.Step = MgdhStep.Draw;
                robbable = MGDH_Utility.IsHuPai(With(h.Hands[1 - seat], meld[0]));
                h.RobKong = robbable ? meld[0] : -1;
            }
            if (meld.Count == 4)
            {
                MgdhAddBao(h);
            }
            return Make<SMGDHGameChiBonGunResponse>("errorCode", OK, "type", type, "blend", new List<int>(meld), "bopai", new List<int>(h.Bao), "isChinggunHu", robbable);
        }

        /// <summary>Fans of a won hand as the win reply's classes name them: 1 all chows (closed), 2 all simples, 3 seat
        /// wind, 4 round wind, 5 white, 6 green, 7 red dragon (each a triplet or kong).</summary>
        private static List<int> MgdhFans(List<int> concealed, List<MgdhMeld> melds, int seat)
        {
            List<int> all = concealed.Concat(melds.SelectMany(m => m.Tiles)).ToList();
            Func<int, bool> triplet = t => Count(concealed, t) >= 3 || melds.Any(m => m.Type != 3 && m.Tiles[0] == t);
            List<int> fans = new List<int>();
            if (melds.Count == 0 && concealed.Distinct().Any(p => p < 27 && Count(concealed, p) >= 2 && MgdhAllChows(Without(Without(concealed, p), p))))
            {
                fans.Add(1);
            }
            if (all.All(t => t < 27 && t % 9 > 0 && t % 9 < 8))
            {
                fans.Add(2);
            }
            if (triplet(27 + seat))
            {
                fans.Add(3);
            }
            if (triplet(27))
            {
                fans.Add(4);
            }
            fans.AddRange(new[] { 33, 32, 31 }.Where(triplet).Select(t => 5 + (33 - t)));
            return fans;
        }

        private static bool MgdhAllChows(List<int> tiles)
        {
            if (tiles.Count == 0)
            {
                return true;
            }
            int t = tiles.Min();
            if (t >= 27 || t % 9 > 6 || !tiles.Contains(t + 1) || !tiles.Contains(t + 2))
            {
                return false;
            }
            return MgdhAllChows(Without(Without(Without(tiles, t), t + 1), t + 2));
        }

        /// <summary>A win: the seat holding a drawn tile, the claiming seat on the discard, the other seat on an added
        /// kong's tile, or the player's last-chance pick.</summary>
        private static object MgdhWin(Session s, object o)
        {
            MgdhTable table = MgdhTableOf(s);
            MgdhHand h = MgdhHandOf(s, MgdhStep.Discard, MgdhStep.Claim, MgdhStep.Draw, MgdhStep.Haidi);
            int winner = -1, tile = -1;
            List<int> hand = null;
            if (h != null && h.RobKong >= 0)
            {
                winner = 1 - h.Turn;
                tile = h.RobKong;
                MgdhMeld robbed = h.Melds[h.Turn].Find(x => x.Type == 6 && x.Tiles[0] == tile);
                robbed.Type = 4;
                robbed.Tiles.RemoveAt(3);
                hand = With(h.Hands[winner], tile);
            }
            else if (h != null && h.Step == MgdhStep.Discard)
            {
                winner = h.Turn;
                tile = h.LastDraw;
                hand = h.Hands[winner];
            }
            else if (h != null && h.Step == MgdhStep.Claim)
            {
                winner = h.Turn;
                tile = h.LastDrop;
                hand = With(h.Hands[winner], tile);
            }
            else if (h != null && h.Step == MgdhStep.Haidi && h.Haidi != null && h.Haidi.IndexOf(Field<int>(o, "paiId")) is int pick && pick >= 0 && pick < 3)
            {
                winner = 0;
                tile = Field<int>(o, "paiId");
                hand = With(h.Hands[0], tile);
            }
            if (hand == null || !MGDH_Utility.IsHuPai(hand))
            {
                return Make<SMGDHGameHuPaiResponse>("errorCode", (int)MessageErrorCode.GAME_MGDH_CANNOTHU);
            }
            State state = s.Server.State;
            List<int> fans = MgdhFans(hand, h.Melds[winner], winner);
            int tier = MGDH_Utility.CheckFangType(fans.Count);
            long money = h.GrandSlam ? (long)MgdhSlamCount(h.BetCount) * MgdhRow(s.Player.Seat.Hall).defBetMoney * MgdhSlamTierPay[tier] : h.Bet * MgdhTierPay[tier];
            bool jackpot = winner == 0 && (state.MgdhNextJackpot || state.Random.Next(state.Settings.MgdhJackpotOdds) == 0);
            if (jackpot)
            {
                state.MgdhNextJackpot = false;
                money = h.Bet * state.Settings.MgdhJackpotRate;
            }
            h.Hands[winner] = Without(hand, tile);
            h.Step = MgdhStep.Over;
            h.Win = winner == 0 ? money : 0;
            h.Won = winner == 0;
            h.Guessing = winner == 0 && !jackpot;
            return Make<SMGDHGameHuPaiResponse>("errorCode", OK, "totalmoney", money.ToString(), "hupaiId", new List<int> { tile },
                "fanType", fans, "fan", fans.ConvertAll(f => 1), "isJP", jackpot, "aihandPai", new List<int>(h.Hands[1]),
                "pkhistory", new List<MGDHHistoryPK>(table.Guesses), "bopaiList", h.Bao.Concat(h.Dark).ToList(), "darkbopaicount", h.Dark.Count);
        }

        private static object MgdhDrawGame(Session s, object o)
        {
            MgdhHand h = MgdhHandOf(s, MgdhStep.Discard, MgdhStep.Claim, MgdhStep.Draw);
            if (h == null)
            {
                return Make<SMGDHGameDrawResponse>("errorCode", (int)MessageErrorCode.GAME_STAT_ERROR);
            }
            h.Step = h.Ready[0] ? MgdhStep.Haidi : MgdhStep.Over;
            return Make<SMGDHGameDrawResponse>("errorCode", OK, "aihandPai", new List<int>(h.Hands[1]), "isAITing", h.Ready[1], "isPlayerTine", h.Ready[0]);
        }

        /// <summary>The ready player's last chance after a draw game: the chance board's ten tiles are the wall's next ten,
        /// the player's three picks its first three; the first of those that completes the hand wins (hupai type 1 at
        /// its pick), else none does (type 0).</summary>
        private static object MgdhHaidi(Session s, object o)
        {
            MgdhHand h = MgdhHandOf(s, MgdhStep.Haidi);
            if (h == null)
            {
                return Make<SMGDHGameHaiDiLaoYueResponse>("errorCode", (int)MessageErrorCode.GAME_STAT_ERROR);
            }
            h.Haidi = h.Wall.Take(10).ToList();
            int index = h.Haidi.FindIndex(0, 3, t => MGDH_Utility.IsHuPai(With(h.Hands[0], t)));
            if (index < 0)
            {
                h.Step = MgdhStep.Over;
            }
            return Make<SMGDHGameHaiDiLaoYueResponse>("errorCode", OK, "haidaiList", new List<int>(h.Haidi), "hupai", index < 0 ? -1 : h.Haidi[index],
                "hupaiIndex", index, "hupaiType", index < 0 ? 0 : 1);
        }

        /// <summary>The player swaps seats with the server's seat (hands, melds, discards, ready), keeping a tile it just
        /// drew; a hall's config gives the swaps of a hand.</summary>
        private static object MgdhSwap(Session s, object o)
        {
            MgdhHand h = MgdhHandOf(s, MgdhStep.Discard, MgdhStep.Claim);
            if (h == null || h.Turn != 0 || h.Dondens <= 0)
            {
                return Make<SMGDHGameDondenResponse>("errorCode", (int)MessageErrorCode.GAME_CANNOT_DO_IT);
            }
            bool drawn = h.Step == MgdhStep.Discard && h.Hands[0].Contains(h.LastDraw);
            List<int> mine = drawn ? Without(h.Hands[0], h.LastDraw) : h.Hands[0];
            h.Hands[0] = drawn ? With(h.Hands[1], h.LastDraw) : h.Hands[1];
            h.Hands[1] = mine;
            h.Melds = new[] { h.Melds[1], h.Melds[0] };
            h.Drops = new[] { h.Drops[1], h.Drops[0] };
            h.Ready = new[] { h.Ready[1], h.Ready[0] };
            h.Dondens--;
            SMGDHGameMoPaiResponse flags = drawn ? MgdhDrawReply(h, h.LastDraw) : new SMGDHGameMoPaiResponse();
            // The client shows the hand and melds it is given on the server's side, then swaps the sides itself: it is given
            // the player's new ones (the kept tile apart).
            return Make<SMGDHGameDondenResponse>("errorCode", OK, "handPai", drawn ? Without(h.Hands[0], h.LastDraw) : new List<int>(h.Hands[0]),
                "chibongun", h.Melds[0].ConvertAll(x => new List<int>(x.Tiles)), "chibonguntype", h.Melds[0].ConvertAll(x => x.Type), "donden", h.Dondens, "isTing", flags.getTing(), "isRich", flags.getRich(),
                "isHu", flags.getHu(), "hasGun", flags.isHasGun(), "gunId", flags.getGunId() ?? new List<List<int>>());
        }

        /// <summary>The guessing game after the player's win: a tile from 0 to 37; a suit tile of rank 6 to 9 is big,
        /// 1 to 4 small, a right guess doubles the win; the dragons (31 to 33) triple to quintuple it whatever the
        /// guess, the flowers (34 to 37) leave it, a 5 or a wind loses it. The hall's maxPKMoney caps it.</summary>
        private static object MgdhGuess(Session s, object o)
        {
            MgdhTable table = MgdhTableOf(s);
            MgdhHand h = table == null ? null : table.Hand;
            if (h == null || !h.Guessing)
            {
                return Make<SMGDHGamePKResponse>("errorCode", (int)MessageErrorCode.GAME_PK_ISLOSE);
            }
            bool big = Field<bool>(o, "isBig");
            int tile = s.Server.State.Random.Next(38);
            int rank = tile % 9 + 1;
            bool flower = tile >= 34;
            bool win = tile >= 31 && !flower || tile < 27 && (big ? rank >= 6 : rank <= 4);
            if (win)
            {
                h.Win = Math.Min(h.Win * (tile >= 31 ? tile - 28 : 2), MgdhRow(s.Player.Seat.Hall).maxPKMoney);
            }
            else if (!flower)
            {
                h.Win = 0;
            }
            h.Guessing = h.Win > 0 && h.Win < MgdhRow(s.Player.Seat.Hall).maxPKMoney;
            table.Guesses.Insert(0, new MGDHHistoryPK { isbig = big, paiID = tile, iswin = win });
            if (table.Guesses.Count > 5)
            {
                table.Guesses.RemoveAt(5);
            }
            return Make<SMGDHGamePKResponse>("errorCode", OK, "isWin", win, "hasNext", h.Guessing, "totalMoney", h.Win, "paiId", tile);
        }

        /// <summary>The hand's end: the win (after guessing) is paid, the machine's day counts the hand; the grand slam
        /// starts (the machine's bonus) or goes on.</summary>
        private static object MgdhFinish(Session s, object o)
        {
            State state = s.Server.State;
            MgdhTable table = MgdhTableOf(s);
            MgdhHand h = table == null ? null : table.Hand;
            if (h == null || h.Step != MgdhStep.Over && h.Step != MgdhStep.Haidi)
            {
                return Make<SMGDHGameFinishResponse>("errorCode", (int)MessageErrorCode.GAME_STAT_ERROR);
            }
            table.Hand = null;
            long bet = h.GrandSlam ? 0 : h.Bet;
            bool starts = !h.GrandSlam && (state.MgdhNextGrandSlam || MgdhSlamCount(h.BetCount) > 0 && state.Random.Next(state.Settings.MgdhGrandSlamOdds) == 0);
            if (!h.GrandSlam)
            {
                state.MgdhNextGrandSlam = false;
            }
            table.GrandSlam = starts || h.GrandSlam && h.Won;
            s.Player.Seat.Record(bet, h.Win, starts);
            Rewards.Pay(s.Server, s.Player, Mgdh, s.Player.Seat.Id, bet, h.Win);
            if (h.Win > 0)
            {
                PushGold(s);
            }
            return Make<SMGDHGameFinishResponse>("errorCode", OK, "isMG", table.GrandSlam);
        }

        /// <summary>mgdh grandslam|jackpot|deal: see the top of this file.</summary>
        private static string DebugMgdh(Session s, string[] w)
        {
            State state = s.Server.State;
            if (w.Length == 2 && w[1] == "grandslam")
            {
                state.MgdhNextGrandSlam = true;
                return "mgdh: the next hand's finish starts the grand slam";
            }
            if (w.Length == 2 && w[1] == "jackpot")
            {
                state.MgdhNextJackpot = true;
                return "mgdh: the player's next win is the jackpot";
            }
            List<List<int>> lists = w.Skip(2).Select(x => x.Split(',').Select(t => int.TryParse(t, out int n) ? n : -1).ToList()).ToList();
            List<int> deal = lists.SelectMany(x => x).ToList();
            if (w.Length < 4 || w.Length > 5 || w[1] != "deal" || lists[0].Count != 13 || lists[1].Count != 13
                || deal.Any(t => t < 0 || t > 33) || deal.GroupBy(t => t).Any(g => g.Count() > 4))
            {
                return "error: usage: mgdh grandslam|jackpot|deal <13 tiles> <13 tiles> [<tiles>]";
            }
            state.MgdhDeal = deal;
            return "mgdh: the next hand is dealt";
        }

        #endregion
    }
}
