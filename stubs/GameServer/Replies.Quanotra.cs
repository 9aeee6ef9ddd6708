// The card draw (QUANOTRA) replies: the hall list (settings QuanotraHalls), sitting down at a free table of a hall and
// leaving it on the shared seat route, the seat verify with the table's cards and the hall's record, buying vouchers
// with coins, a draw (one card from the table, State.Random, for 2^n vouchers where n cards of the round are drawn
// already; a speed draw takes one card of a new round per voucher), turning the drawn card over, a new round, and the
// hall record broadcast once a prize is shown (the drawn card turned over, or a speed draw). Prizes go to the item box.
// Vouchers are bought through the settle step's Rewards.Bet, and each card drawn closes a round with Rewards.Pay (its
// vouchers' coins as the bet, no coins won) and goes into the player's item records.
using System;
using System.Collections.Generic;
using System.Linq;

namespace GameServer
{
    public static partial class Replies
    {
        private const string Quanotra = "QUANOTRA";

        static void RegisterQuanotra()
        {
            HallLists[Quanotra] = QuanotraHallList;
            SeatGames[Quanotra] = new SeatGame
            {
                DoSeat = typeof(SDMFNBODoSeatResponse),
                DoSeatId = MessageTypeID.SDM_QUANOTRA_DOSEAT_BACK,
                Screen = state => new List<int>(),
                Verify = QuanotraVerify,
            };
            On(MessageTypeID.C_QUANOTRA_BUY_VOUCHER_REQUEST, QuanotraBuy);
            On(MessageTypeID.C_QUANOTRA_PLAYER_DRAW_REQUEST, QuanotraDraw);
            On(MessageTypeID.C_QUANOTRA_TURN_OVER_VOUCHER_REQUEST, QuanotraTurnOver);
            On(MessageTypeID.C_QUANOTRA_RESTART_NEW_ROUND_REQUEST, QuanotraRestart);
            // The hall list asks for its seat pushes and stops them again; the card draw has no seat list to push.
            Chain(MessageTypeID.C_SLOT_COMMON_DM_SET_RECV_SEAT_UPDATE_PAGE_REQUEST, (s, o) => ((SlotBasicDMMessageRequest)o).getGamename() == Quanotra, (s, o) => { });
        }

        private static void QuanotraHallList(Session s, CLobbyHallMachinedataRequest r)
        {
            List<QuanotraHallOption> halls = new List<QuanotraHallOption>();
            foreach (Settings.QuanotraHallSetting h in s.Server.Settings.QuanotraHalls)
            {
                QuanotraHallOption option = new QuanotraHallOption();
                option.setHalltype(h.Hall);
                option.setEnterHallLevel(h.Level);
                option.setMaxUser(s.Server.Settings.Machines);
                option.setCanBuyQuanotraVoucher(true);
                option.setQuanotraVoucherNeedGoldCoin(h.VoucherPrice);
                option.setQuanotraVoucherId(h.Voucher);
                option.setCardCountOneRound(h.Cards.Count);
                // The biggest prize: the largest gold-coin card among the hall's cards.
                option.setShowBiggestPrize(true);
                option.setBiggestPrizeGoldCoin(h.Cards.FindAll(c => c != null && c.itemId == "GOLD_COIN").ConvertAll(c => Convert.ToInt32(c.dynamicValues[0])).DefaultIfEmpty().Max());
                halls.Add(option);
            }
            s.Send(MessageTypeID.S_QUANOTRA_DOORMAN_HALL_LIST, Make<SQuanotraHallListResponse>("errorCode", OK, "hallOptions", halls));
        }

        /// <summary>The card-draw table the request names, if the player sits at it.</summary>
        private static Machine QuanotraSeat(Session s, SlotBasicGameMessageRequest r)
        {
            Machine m = s.Player == null ? null : s.Player.Seat;
            return m != null && m.Game == Quanotra && m.SeatId == r.getSeatid() ? m : null;
        }

        private static List<QuanotraDrawResult> QuanotraResults(IEnumerable<SSimpleItem> cards)
        {
            List<QuanotraDrawResult> results = new List<QuanotraDrawResult>();
            foreach (SSimpleItem card in cards)
            {
                results.Add(Make<QuanotraDrawResult>("winPrize", card != null, "item", card == null ? null : new SSimpleItem(card)));
            }
            return results;
        }

        private static object QuanotraVerify(Session s, Machine m)
        {
            QuanotraTable t = s.Server.State.QuanotraTable(m);
            List<MarqueeTextContainer> records;
            s.Server.State.QuanotraRecords.TryGetValue(m.Hall, out records);
            return New(typeof(SQuanotraDoSeatVerifyResponse), "errorCode", OK, "restOfItems", QuanotraResults(t.Cards), "drawCount", t.Drawn,
                "hallRecords", new List<MarqueeTextContainer>(records ?? new List<MarqueeTextContainer>()));
        }

        private static object QuanotraBuy(Session s, object o)
        {
            CQuanotraBuyVoucherRequest r = (CQuanotraBuyVoucherRequest)o;
            Machine m = QuanotraSeat(s, r);
            int count = Field<int>(r, "count");
            Settings.QuanotraHallSetting hall = m == null ? null : s.Server.Settings.QuanotraHalls.Find(h => h.Hall == m.Hall);
            int error = OK;
            if (hall == null)
            {
                error = (int)MessageErrorCode.SEAT_NOT_EXIST;
            }
            else if (count <= 0)
            {
                error = (int)MessageErrorCode.QUANOTRA_DRAW_COUNT_ERROR;
            }
            else if (s.Player.Gold < (long)count * hall.VoucherPrice)
            {
                error = (int)MessageErrorCode.QUANOTRA_MONEY_NOENOUGH;
            }
            if (error != OK)
            {
                return Make<SQuanotraBuyVoucherResponse>("errorCode", error);
            }
            Rewards.Bet(s.Server, s.Player, (long)count * hall.VoucherPrice);
            PushGold(s);
            ItemBoxUpdate(s, s.Server.State.GiveItem(s.Player.Items, new SSimpleItem { itemId = hall.Voucher }, count));
            return Make<SQuanotraBuyVoucherResponse>("errorCode", OK, "buyCount", count, "quanotraVoucherId", hall.Voucher);
        }

        private static object QuanotraDraw(Session s, object o)
        {
            CQuanotraPlayerDrawRequest r = (CQuanotraPlayerDrawRequest)o;
            State state = s.Server.State;
            Machine m = QuanotraSeat(s, r);
            if (m == null)
            {
                return Make<SQuanotraPlayerDrawResponse>("errorCode", (int)MessageErrorCode.SEAT_NOT_EXIST);
            }
            QuanotraTable t = state.QuanotraTable(m);
            Settings.QuanotraHallSetting hall = s.Server.Settings.QuanotraHalls.Find(h => h.Hall == m.Hall);
            bool fast = Field<bool>(r, "fastDraw"), newRound = Field<bool>(r, "newRound");
            int count = Field<int>(r, "drawCount");
            SSimpleItem voucher = s.Player.Items.Find(i => i.sn == Field<string>(r, "quanotraVocherSn") && i.itemId == hall.Voucher);
            // A speed draw pays one voucher a card; a draw of the round pays 2^(cards drawn), at most 2^10.
            int cost = fast ? count : 1 << Math.Min(newRound ? 0 : t.Drawn, 10);
            int error = OK;
            if (voucher == null)
            {
                error = (int)MessageErrorCode.QUANOTRA_ERROR_VOCHER_ERROR;
            }
            else if (fast ? count <= 0 : count != (newRound ? 1 : t.Drawn + 1))
            {
                error = (int)MessageErrorCode.QUANOTRA_DRAW_COUNT_ERROR;
            }
            else if (!fast && !newRound && (!t.Turned || t.Cards.Count == 0))
            {
                error = (int)(t.Turned ? MessageErrorCode.QUANOTRA_DRAW_FINISH : MessageErrorCode.QUANOTRA_DRAW_STATUS_ERROR);
            }
            else if (voucher.count < cost)
            {
                error = (int)MessageErrorCode.QUANOTRA_VOCHER_NOT_ENOUGH;
            }
            if (error != OK)
            {
                return Make<SQuanotraPlayerDrawResponse>("errorCode", error);
            }
            List<SSimpleItem> changed = new List<SSimpleItem> { state.TakeItem(s.Player.Items, voucher.sn, cost) };
            t.Last = new List<SSimpleItem>();
            for (int i = 0; i < (fast ? count : 1); i++)
            {
                if (fast || newRound)
                {
                    state.QuanotraNewRound(m.Hall, t);
                }
                int pick = state.Random.Next(t.Cards.Count);
                SSimpleItem prize = t.Cards[pick];
                t.Cards.RemoveAt(pick);
                t.Drawn++;
                t.Last.Add(prize);
                if (prize != null)
                {
                    changed.AddRange(state.GiveItem(s.Player.Items, prize, prize.count));
                }
                // Each card is a round: its vouchers' coins as the bet (the prize goes to the item box, no coins), and
                // the card in the game's item records.
                int vouchers = fast ? 1 : cost;
                Rewards.Pay(s.Server, s.Player, Quanotra, m.Id, (long)vouchers * hall.VoucherPrice, 0);
                ItemTypeGameLogInfo log = new ItemTypeGameLogInfo { machineId = m.Id, playerName = s.Player.Name, gameName = Quanotra,
                    roundNumber = (s.Player.ItemGameLogs.Count + 1).ToString(), time = state.Now() };
                log.setItem(prize == null ? null : new SSimpleItem(prize));
                log.setBetItemId(hall.Voucher);
                log.setBetItemChangeValue(vouchers);
                s.Player.ItemGameLogs.Add(log);
            }
            // A single draw waits for its card to be turned over; after a speed draw the table lays out a new round.
            t.Turned = fast;
            if (fast)
            {
                state.QuanotraNewRound(m.Hall, t);
            }
            ItemBoxUpdate(s, changed);
            if (fast)
            {
                QuanotraPost(s, m, t.Last);
            }
            return Make<SQuanotraPlayerDrawResponse>("errorCode", OK, "drawItems", QuanotraResults(t.Last), "restOfItems", QuanotraResults(t.Cards));
        }

        private static object QuanotraTurnOver(Session s, object o)
        {
            CQuanotraPlayerDrawRequest r = (CQuanotraPlayerDrawRequest)o;
            Machine m = QuanotraSeat(s, r);
            QuanotraTable t = m == null ? null : s.Server.State.QuanotraTable(m);
            if (t == null || t.Turned || Field<int>(r, "drawCount") != t.Drawn)
            {
                return Make<SQuanotraPlayerDrawResponse>("errorCode", (int)(t == null ? MessageErrorCode.SEAT_NOT_EXIST : MessageErrorCode.QUANOTRA_DRAW_STATUS_ERROR));
            }
            t.Turned = true;
            QuanotraPost(s, m, t.Last);
            return Make<SQuanotraPlayerDrawResponse>("errorCode", OK, "drawItems", QuanotraResults(t.Last), "restOfItems", QuanotraResults(t.Cards));
        }

        private static object QuanotraRestart(Session s, object o)
        {
            Machine m = QuanotraSeat(s, (CQuanotraPlayerDrawRequest)o);
            if (m == null)
            {
                return (int)MessageErrorCode.SEAT_NOT_EXIST;
            }
            s.Server.State.QuanotraNewRound(m.Hall, s.Server.State.QuanotraTable(m));
            return OK;
        }

        /// <summary>Shown prizes join the hall's record, sent to everyone at a table of the hall.</summary>
        private static void QuanotraPost(Session s, Machine m, List<SSimpleItem> prizes)
        {
            State state = s.Server.State;
            List<MarqueeTextContainer> posted = new List<MarqueeTextContainer>();
            foreach (SSimpleItem prize in prizes)
            {
                if (prize != null)
                {
                    posted.Add(Make<MarqueeTextContainer>("name", s.Player.Name, "item", new SSimpleItem(prize)));
                }
            }
            if (posted.Count == 0)
            {
                return;
            }
            List<MarqueeTextContainer> records;
            if (!state.QuanotraRecords.TryGetValue(m.Hall, out records))
            {
                state.QuanotraRecords[m.Hall] = records = new List<MarqueeTextContainer>();
            }
            records.AddRange(posted);
            records.RemoveRange(0, Math.Max(0, records.Count - 100));
            foreach (Session other in s.Server.Sessions())
            {
                if (other.Player != null && other.Player.Seat != null && other.Player.Seat.Game == Quanotra && other.Player.Seat.Hall == m.Hall)
                {
                    other.Send(MessageTypeID.S_QUANOTRA_BROADCAST_HALL_RECORD, Make<SQuanotraBroadCastHallRecord>("errorCode", OK, "records", posted));
                }
            }
        }
    }
}
