// The server stand-in's replies for buying points and changing them (DepositUI: DepositPage, ExchangePage,
// RradeNotePage, AppPurchaseController): the purchase list from the settings' Products, the recharge page (points,
// card end times), points to coins, the monthly and weekly cards bought with points, the points-and-coins log, and
// the store's order, verify and grant (C_APPLY_IAP_ORDERID, C_VERIFY_IAP_DATA, C_ASK_GIVE_IAP_CASH) for a store
// purchase, which grants the product's points or card only for an order this server gave and the store paid.
using System;
using System.Reflection;
using SangoGame;

namespace GameServer
{
    public static partial class Replies
    {
        static void RegisterDeposit()
        {
            On(MessageTypeID.C_PURCHASE_DATA_LIST_REQUEST, (s, o) => Make<SPurchaseDataListResult>("purchaseDataList", s.Server.Settings.Products.ConvertAll(Product)));
            On(MessageTypeID.C_PURCHASE_DATA_LIST_REQUEST_IOS, (s, o) => Make<SPurchaseDataListResult_IOS>("purchaseDataList", s.Server.Settings.Products.ConvertAll(Product)));
            On(MessageTypeID.C_ZONE_OPEN_RECHAREGE_PAGE_REQUEST, (s, o) => new SRechargePageResponse { errorCode = OK, cashPoint = s.Account.CashPoint,
                monthlyFeeEndTime = s.Player.MonthlyFeeEnd, weeklyFeeEndTime = s.Player.WeeklyFeeEnd });
            // No deposit mission runs on this server.
            On(MessageTypeID.C_GET_DEPOSIT_EXCHANGE_BONUS_REQUEST, (s, o) => Make<SDepositExchangeBonusResponse>("errorCode", (int)MessageErrorCode.DEPOSIT_EXCHANGE_BONUS_NOT_AVAILABLE));
            On(MessageTypeID.C_GET_OP_ID_REQUEST, (s, o) => Make<SOPIDResponse>("errorCode", OK, "opID", s.Account.OpenId));
            OnConfirmed(MessageTypeID.C_BANK_CHANGE_POINT_TO_GOLD_REQUEST, (s, o) => PointToGold(s, (BankRequest)o));
            OnConfirmed(MessageTypeID.C_BANK_MONTHLY_FEE_REQUEST, (s, o) =>
            {
                BankResponse r = BankReply(s, BuyCard(s, PurchaseType.MONTH, true));
                r.monthlyFeeEndTime = s.Player.MonthlyFeeEnd;
                return r;
            });
            OnConfirmed(MessageTypeID.C_BANK_BUY_FEE_REQUEST, (s, o) =>
            {
                bool month = ((BankBuyFeeRequest)o).type == (int)ECardType.MONTHLY_CARD;
                int error = BuyCard(s, month ? PurchaseType.MONTH : PurchaseType.WEEK, true);
                return new BankBuyFeeResponse { errorCode = error, accountCashPoint = s.Account.CashPoint, goldCoin = s.Player.Gold.ToString(),
                    bankGold = s.Player.BankGold.ToString(), buyFeeEndTime = month ? s.Player.MonthlyFeeEnd : s.Player.WeeklyFeeEnd };
            });
            On(MessageTypeID.C_ZONE_CASH_GOLD_TRANSACTION_DETAIL_REQUEST, (s, o) =>
            {
                long start = FieldOf<long>(o, "startTime"), end = FieldOf<long>(o, "endTime");
                return new SCashGoldTransactionDetailsResponse { errorCode = OK, hasDetailLeft = false,
                    transactionDetails = s.Player.CashLog.FindAll(l => l.eventDate > end && l.eventDate <= start) };
            });

            On(MessageTypeID.C_APPLY_IAP_ORDERID, (s, o) =>
            {
                CApplyIAPOrderIDRequest r = (CApplyIAPOrderIDRequest)o;
                if (ProductById(s, r.getProductID()) == null)
                {
                    return Make<SApplyIAPOrderIDResponse>("errorCode", (int)MessageErrorCode.NO_ORDER_ID, "productID", r.getProductID());
                }
                string order = "ORD" + s.Server.State.NewCode();
                s.Account.IapOrders[order] = r.getProductID();
                return Make<SApplyIAPOrderIDResponse>("errorCode", OK, "orderID", order, "productID", r.getProductID());
            });
            On(MessageTypeID.C_VERIFY_IAP_DATA, (s, o) =>
            {
                CApplyIAPVerifyRequest r = (CApplyIAPVerifyRequest)o;
                return Make<SApplyIAPVerifyResponse>("errorCode", PaidOrder(s, r) == null ? (int)MessageErrorCode.NO_ORDER_ID : OK, "iapOrderId", r.getIapOrderId());
            });
            On(MessageTypeID.C_ASK_GIVE_IAP_CASH, (s, o) =>
            {
                CApplyIAPVerifyRequest r = (CApplyIAPVerifyRequest)o;
                Settings.ProductSetting p = PaidOrder(s, r);
                if (p == null)
                {
                    return Make<SIapAskCashResponse>("errorCode", (int)MessageErrorCode.NO_ORDER_ID, "iapOrderId", r.getIapOrderId());
                }
                s.Account.IapOrders.Remove(r.getOrderID());
                long end = 0;
                if (p.Type == (int)PurchaseType.DEPOSIT)
                {
                    s.Server.State.CashChange(s.Player, CashChangeWayType.ADD_DEPOSIT, p.To, 0, r.getIapOrderId());
                    s.Send(MessageTypeID.S_UPDATE_RECHARGE_CASH_BONUS_RESPONSE, new SAccountCashBonusMessage { cashValue = s.Account.CashPoint });
                }
                else
                {
                    BuyCard(s, (PurchaseType)p.Type, false);
                    end = p.Type == (int)PurchaseType.MONTH ? s.Player.MonthlyFeeEnd : s.Player.WeeklyFeeEnd;
                }
                return Make<SIapAskCashResponse>("errorCode", OK, "iapOrderId", r.getIapOrderId(), "purchaseType", p.Type, "feeEndTime", end);
            });
        }

        // A request the client sends from a confirm box's button is answered after 100 ms, as over a network. Sooner, the
        // answer would reach the client before MessageBoxUI let go of the closed box (a frame later), and its message,
        // one box at a time, would be dropped.
        private static void OnConfirmed(MessageTypeID request, Func<Session, object, object> reply)
        {
            Handlers[request] = (s, o) =>
            {
                object body = reply(s, o);
                System.Threading.Tasks.Task.Delay(100).ContinueWith(t => s.Reply(request, body));
            };
        }

        private static PurchaseItemInfo Product(Settings.ProductSetting p)
        {
            return Make<PurchaseItemInfo>("id", p.Id, "type", p.Type, "iconId", "", "fromValue", p.From, "fromValueNum", (int)p.From, "fromText", p.FromText,
                "toValue", (double)p.To, "toValueNum", p.To, "toText", p.ToText, "eventDesc", "", "recommand", false, "storeProductId", p.StoreProductId, "platformType", "");
        }

        private static Settings.ProductSetting ProductById(Session s, string id)
        {
            return s.Server.Settings.Products.Find(p => p.Id == id);
        }

        private static T FieldOf<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(o);
        }

        // The product of an order this server gave the account, which the store's purchase names (its developer payload is
        // the order, its data the store product).
        private static Settings.ProductSetting PaidOrder(Session s, CApplyIAPVerifyRequest r)
        {
            string productId;
            if (r.getOrderID() == null || !s.Account.IapOrders.TryGetValue(r.getOrderID(), out productId) || string.IsNullOrEmpty(r.getIapOrderId()))
            {
                return null;
            }
            Settings.ProductSetting p = ProductById(s, productId);
            return r.getPurchaseInfo() != null && r.getPurchaseInfo().Contains("\"" + p.StoreProductId + "\"") ? p : null;
        }

        private static object PointToGold(Session s, BankRequest r)
        {
            Settings.ProductSetting p = ProductById(s, r.productId);
            int error = OK;
            if (p == null || (p.Type != (int)PurchaseType.EXCHANGE && p.Type != (int)PurchaseType.FREE_EXCHANGE) || r.cashPoint <= 0
                || (p.Type == (int)PurchaseType.EXCHANGE && r.cashPoint != (long)p.From))
            {
                error = (int)MessageErrorCode.CANT_CHANGE_POINT_TO_GOLD;
            }
            else if (r.cashPoint > s.Account.CashPoint)
            {
                error = (int)MessageErrorCode.CASH_POINT_NOT_ENOUGH;
            }
            else
            {
                long gold = p.Type == (int)PurchaseType.EXCHANGE ? p.To : (long)(r.cashPoint * p.To / p.From);
                s.Server.State.CashChange(s.Player, CashChangeWayType.SUB_CHANGE_POINT_TO_GOLD, -r.cashPoint, gold, p.Id);
                PushGold(s);
            }
            return BankReply(s, error);
        }

        // A monthly or weekly card: bought with its price in points (from the exchange page), or given by a paid store order.
        // It runs Days from now or from the end of the one running, and pays FirstPay into the bank at once.
        private static int BuyCard(Session s, PurchaseType type, bool withPoints)
        {
            Settings.ProductSetting p = s.Server.Settings.Products.Find(x => x.Type == (int)type);
            if (p == null)
            {
                return (int)MessageErrorCode.CANT_CHANGE_POINT_TO_GOLD;
            }
            if (withPoints && s.Account.CashPoint < (long)p.From)
            {
                return (int)MessageErrorCode.CASH_POINT_NOT_ENOUGH;
            }
            State state = s.Server.State;
            if (withPoints)
            {
                state.CashChange(s.Player, CashChangeWayType.SUB_BUY_FEE, -(long)p.From, 0, p.Id);
            }
            bool month = type == PurchaseType.MONTH;
            long end = Math.Max(state.Now(), month ? s.Player.MonthlyFeeEnd : s.Player.WeeklyFeeEnd) + p.Days * 86400000L;
            if (month)
            {
                s.Player.MonthlyFeeEnd = end;
            }
            else
            {
                s.Player.WeeklyFeeEnd = end;
            }
            s.Player.BankChange(state, month ? BankMoneyChangeWayType.ADD_MONTHLY_FEE_FIRST_PAY : BankMoneyChangeWayType.ADD_WEEKLY_FEE_FIRST_PAY, p.FirstPay);
            return OK;
        }
    }
}
