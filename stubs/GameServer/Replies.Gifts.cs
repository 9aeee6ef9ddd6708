// The server stand-in's replies of gifts between characters: the sender sends coins and items by name to a friend
// (one who has the sender as a friend too, in the chat's friend lists); they leave the sender with the fee at once.
// The receiver accepts or refuses, the sender gives with the bank password, the receiver takes; the sender may
// cancel before an answer and takes back what was refused, timed out (GiftTimeoutMinutes without an answer) or
// returned. The other side hears of each step as the game server pushes it; the notices list the orders that wait
// on someone, the records the finished ones. The gift rules (level, coins kept, fee) are the common settings the
// lobby asks for.
using System;
using System.Collections.Generic;
using SangoGame;

namespace GameServer
{
    public static partial class Replies
    {
        private static void RegisterGifts()
        {
            On(MessageTypeID.C_GET_COMMON_SETTINGS_REQUEST, (s, o) => Make<SUpdateCommonSettingsMessage>("errorCode", OK, "updateSettings", new Dictionary<int, string>
            {
                { (int)CommonSettingsType.SEND_GIFT_LEVEL, s.Server.Settings.GiftLevel.ToString() },
                { (int)CommonSettingsType.SEND_GIFT_MONEY, s.Server.Settings.GiftKeepMoney.ToString() },
                { (int)CommonSettingsType.SEND_GIFT_FEE, s.Server.Settings.GiftFeePercent.ToString() },
            }));
            On(MessageTypeID.C_GIFT_CHECK_TIME_OUT_REQUEST, CheckGiftTimeout);
            On(MessageTypeID.C_GIFT_GET_ALL_NOTIFY_REQUEST, (s, o) => new SendGiftAllNotifyResponse
            {
                errorCode = OK, notifyData = s.Server.State.GiftOrders.FindAll(g => g.FinishTime == 0 && WaitsOn(g, s.Player)).ConvertAll(g => g.View(s.Player)),
            });
            On(MessageTypeID.C_GIFT_GET_RECORD_REQUEST, GiftRecords);
            Handlers[MessageTypeID.C_GIFT_GET_RECORD_DETAIL_REQUEST] = (s, o) =>
            {
                GiftOrder g = FindGift(s, o);
                s.Send(MessageTypeID.S_GIFT_GET_RECORD_DETAIL_RESPONSE, g == null ? new SendGiftAllNotifyResponse { errorCode = (int)MessageErrorCode.SEND_GIFT_ORDER_NULL }
                    : new SendGiftAllNotifyResponse { errorCode = OK, recordData = new List<NotifyData> { g.View(s.Player) } });
            };
            Handlers[MessageTypeID.C_GIFT_FIRST_SEND_REQUEST] = SendGift;
            Handlers[MessageTypeID.C_GIFT_SECOND_ACCEPT_REQUEST] = AnswerGift;
            Handlers[MessageTypeID.C_GIFT_FINIAL_GIVE_REQUEST] = GiveGift;
            Handlers[MessageTypeID.C_GIFT_FINAL_TAKEN_REQUEST] = TakeGift;
            Handlers[MessageTypeID.C_GIFT_FIRST_CANCEL_REQUEST] = CancelGift;
            Handlers[MessageTypeID.C_GIFT_GET_REJECTED_ORDER_REQUEST] = (s, o) => ClaimGift(s, o, MessageTypeID.S_GIFT_GET_REJECTED_ORDER_RESPONSE, false, 6);
            Handlers[MessageTypeID.C_GIFT_GET_TIMEOUT_ORDER_REQUEST] = (s, o) => ClaimGift(s, o, MessageTypeID.S_GIFT_GET_TIME_OUT_ORDER_RESPONSE, true, 8);
            Handlers[MessageTypeID.C_GIFT_GET_GMTOOL_RETURN_ORDER_REQUEST] = (s, o) => ClaimGift(s, o, MessageTypeID.S_GIFT_GET_GMTOOL_RETURN_ORDER_RESPONSE, true, 10, 11);
        }

        /// <summary>Whether the order, not yet finished, waits on this character or shows it how it stands.</summary>
        private static bool WaitsOn(GiftOrder g, Character c)
        {
            switch (g.Stage)
            {
                case 1:
                case 2:
                    return c == g.Sender || c == g.Target;
                case 3:
                    return c == g.Target;
                default:
                    return c == g.Sender;
            }
        }

        private static GiftOrder FindGift(Session s, object o)
        {
            long id = ((SendGiftRequest)o).orderID;
            return s.Server.State.GiftOrders.Find(g => g.Id == id && (g.Sender == s.Player || g.Target == s.Player));
        }

        private static Session SessionOf(Session s, Character c)
        {
            return s.Server.Sessions().Find(x => x.Player == c);
        }

        /// <summary>Tells the character, when online, of a step of the order.</summary>
        private static void GiftNotice(Session s, Character to, MessageTypeID notice, GiftOrder g, Character from, bool answer)
        {
            Session other = SessionOf(s, to);
            if (other != null)
            {
                other.Send(notice, new SendGiftNotifyMessage { orderID = g.Id, orderNumber = g.Id.ToString("D8"), goldCoin = g.Gold, charge = g.Charge, fromName = from.Name,
                    answer = answer, items = g.Items, createTime = g.CreateTime });
            }
        }

        /// <summary>Gives the coins and items of the order to the character and pushes them to it when online.</summary>
        private static void GiftPayOut(Session s, GiftOrder g, Character to, long gold)
        {
            State state = s.Server.State;
            to.Gold += gold;
            List<SSimpleItem> changed = new List<SSimpleItem>();
            foreach (SSimpleItem item in g.Items.Values)
            {
                changed.AddRange(state.GiveItem(to.Items, item, item.count));
            }
            g.FinishTime = state.Now();
            Session other = SessionOf(s, to);
            if (other != null)
            {
                ItemBoxAttributes(other, to);
                if (changed.Count > 0)
                {
                    ItemBoxUpdate(other, changed);
                }
            }
        }

        private static void SendGift(Session s, object o)
        {
            SendGiftRequest r = (SendGiftRequest)o;
            State state = s.Server.State;
            Settings settings = s.Server.Settings;
            Character c = s.Player;
            Character target = state.FindCharacter(x => x.Name == r.targetName);
            long charge = r.sendMoney * settings.GiftFeePercent / 100;
            int error = OK;
            if (c.Account.BankPassword == null)
            {
                error = (int)MessageErrorCode.PASSWORD_CREATE_NOT_YET;
            }
            else if (target == null || target == c)
            {
                error = (int)MessageErrorCode.SEND_GIFT_NICKNAME_ERROR;
            }
            else if (!c.Friends.Contains(target.Name) || !target.Friends.Contains(c.Name))
            {
                error = (int)MessageErrorCode.SEND_GIFT_NOT_TRUE_FRIEND;
            }
            else if (r.sendMoney < 0 || r.sendMoney + charge > c.Gold - settings.GiftKeepMoney)
            {
                error = (int)MessageErrorCode.SEND_GIFT_MONEY_NOT_ENOUGH;
            }
            else if (r.sendMoney == 0 && r.items.Count == 0)
            {
                error = (int)MessageErrorCode.SEND_GIFT_ITEM_NOT_ENOUGH;
            }
            foreach (KeyValuePair<string, int> want in r.items)
            {
                SSimpleItem item = c.Items.Find(x => x.sn == want.Key);
                if (error == OK && (item == null || want.Value <= 0 || item.count < want.Value))
                {
                    error = (int)MessageErrorCode.SEND_GIFT_ITEM_NOT_ENOUGH;
                }
                else if (error == OK && (state.ItemInfo(item.itemId) == null || state.ItemInfo(item.itemId).canTrade != 1))
                {
                    error = (int)MessageErrorCode.ITEM_CAN_NOT_TRADE;
                }
            }
            if (error != OK)
            {
                s.Reply(MessageTypeID.C_GIFT_FIRST_SEND_REQUEST, new SendGiftResponse { errorCode = error, nowGoldCoin = c.Gold.ToString() });
                return;
            }
            GiftOrder g = new GiftOrder { Id = state.GiftOrders.Count + 1, Sender = c, Target = target, Gold = r.sendMoney, Charge = charge, CreateTime = state.Now() };
            g.Move(1);
            List<SSimpleItem> changed = new List<SSimpleItem>();
            foreach (KeyValuePair<string, int> want in r.items)
            {
                SSimpleItem left = state.TakeItem(c.Items, want.Key, want.Value);
                g.Items[want.Key] = new SSimpleItem(left) { count = want.Value };
                changed.Add(left);
            }
            c.Gold -= r.sendMoney + charge;
            state.GiftOrders.Add(g);
            ItemBoxAttributes(s, c);
            if (changed.Count > 0)
            {
                ItemBoxUpdate(s, changed);
            }
            s.Reply(MessageTypeID.C_GIFT_FIRST_SEND_REQUEST, new SendGiftResponse { errorCode = OK, orderID = g.Id, orderNumber = g.Id.ToString("D8"), goldCoin = g.Gold,
                charge = g.Charge, nowGoldCoin = c.Gold.ToString(), createTime = g.CreateTime, items = g.Items });
            GiftNotice(s, target, MessageTypeID.S_GIFT_FIRST_NOTIFY_TARGET_RESPONSE, g, c, true);
        }

        private static void AnswerGift(Session s, object o)
        {
            SendGiftRequest r = (SendGiftRequest)o;
            GiftOrder g = FindGift(s, o);
            int error = g == null ? (int)MessageErrorCode.SEND_GIFT_ORDER_NULL : g.Target != s.Player ? (int)MessageErrorCode.SEND_GIFT_ANSWER_ID_ERROR
                : g.Stage != 1 ? (int)MessageErrorCode.SEND_GIFT_THIS_STAGE_ERROR : OK;
            if (error == OK)
            {
                g.Move(r.answer ? 2 : 6);
                g.AnswerTime = s.Server.State.Now();
            }
            s.Reply(MessageTypeID.C_GIFT_SECOND_ACCEPT_REQUEST, new SendGiftResponse { errorCode = error, orderID = r.orderID, answer = r.answer });
            if (error == OK)
            {
                GiftNotice(s, g.Sender, MessageTypeID.S_GIFT_SECOND_RETURN_RESPONSE, g, g.Target, r.answer);
            }
        }

        private static void GiveGift(Session s, object o)
        {
            SendGiftRequest r = (SendGiftRequest)o;
            GiftOrder g = FindGift(s, o);
            string password = s.Player.Account.BankPassword;
            int error = password == null ? (int)MessageErrorCode.PASSWORD_CREATE_NOT_YET : password != r.password ? (int)MessageErrorCode.PASSWORD_ERROR
                : g == null ? (int)MessageErrorCode.SEND_GIFT_ORDER_NULL : g.Sender != s.Player ? (int)MessageErrorCode.SEND_GIFT_ANSWER_ID_ERROR
                : g.Stage != 2 ? (int)MessageErrorCode.SEND_GIFT_THIS_STAGE_ERROR : OK;
            if (error == OK)
            {
                g.Move(3);
                g.CompleteTime = s.Server.State.Now();
            }
            s.Reply(MessageTypeID.C_GIFT_FINIAL_GIVE_REQUEST, new SendGiftResponse { errorCode = error, orderID = r.orderID, answer = true });
            if (error == OK)
            {
                GiftNotice(s, g.Target, MessageTypeID.S_GIFT_FINIAL_RETURN_RESPONSE, g, g.Sender, true);
            }
        }

        private static void TakeGift(Session s, object o)
        {
            GiftOrder g = FindGift(s, o);
            int error = g == null ? (int)MessageErrorCode.SEND_GIFT_ORDER_NULL : g.Target != s.Player ? (int)MessageErrorCode.SEND_GIFT_ANSWER_ID_ERROR
                : g.Stage != 3 || g.FinishTime != 0 ? (int)MessageErrorCode.SEND_GIFT_TAKEN_ERROR : OK;
            if (error == OK)
            {
                g.Success = true;
                GiftPayOut(s, g, g.Target, g.Gold);
            }
            s.Send(MessageTypeID.S_GIFT_FINAL_TAKEN_RESPONSE, new SendGiftResponse { errorCode = error, answer = error == OK });
        }

        private static void CancelGift(Session s, object o)
        {
            GiftOrder g = FindGift(s, o);
            int error = g == null ? (int)MessageErrorCode.SEND_GIFT_ORDER_NULL : g.Sender != s.Player ? (int)MessageErrorCode.SEND_GIFT_ANSWER_ID_ERROR
                : g.Stage != 1 ? (int)MessageErrorCode.SEND_GIFT_THIS_STAGE_ERROR : OK;
            if (error == OK)
            {
                g.Move(5);
                g.AnswerTime = s.Server.State.Now();
                GiftPayOut(s, g, g.Sender, g.Gold + g.Charge);
            }
            s.Reply(MessageTypeID.C_GIFT_FIRST_CANCEL_REQUEST, new SendGiftResponse { errorCode = error, nowGoldCoin = s.Player.Gold.ToString() });
            if (error == OK)
            {
                GiftNotice(s, g.Target, MessageTypeID.S_GIFT_FIRST_CANCEL_RETURN_RESPONSE, g, g.Sender, false);
            }
        }

        /// <summary>The sender takes back the coins, fee and items of an order that stands at one of these stages.</summary>
        private static void ClaimGift(Session s, object o, MessageTypeID reply, bool answer, params int[] stages)
        {
            GiftOrder g = FindGift(s, o);
            int error = g == null ? (int)MessageErrorCode.SEND_GIFT_ORDER_NULL : g.Sender != s.Player ? (int)MessageErrorCode.SEND_GIFT_ANSWER_ID_ERROR
                : Array.IndexOf(stages, g.Stage) < 0 || g.FinishTime != 0 ? (int)MessageErrorCode.SEND_GIFT_THIS_STAGE_ERROR : OK;
            if (error == OK)
            {
                g.SendBackTime = s.Server.State.Now();
                GiftPayOut(s, g, g.Sender, g.Gold + g.Charge);
            }
            s.Send(reply, new SendGiftResponse { errorCode = error, answer = answer });
        }

        /// <summary>Orders of this character left unanswered or ungiven too long time out: the sender may take them back.</summary>
        private static object CheckGiftTimeout(Session s, object o)
        {
            State state = s.Server.State;
            long due = state.Now() - s.Server.Settings.GiftTimeoutMinutes * 60000L;
            foreach (GiftOrder g in state.GiftOrders)
            {
                if ((g.Stage == 1 || g.Stage == 2) && g.CreateTime < due && (g.Sender == s.Player || g.Target == s.Player))
                {
                    g.Move(8);
                }
            }
            return new SendGiftResponse { errorCode = OK, nowGoldCoin = "-1" };
        }

        private static object GiftRecords(Session s, object o)
        {
            SendGiftRequest r = (SendGiftRequest)o;
            List<GiftOrder> done = s.Server.State.GiftOrders.FindAll(g => g.FinishTime != 0 && g.FinishTime < r.start && (g.Sender == s.Player || g.Target == s.Player));
            done.Sort((a, b) => b.FinishTime.CompareTo(a.FinishTime));
            return new SendGiftAllNotifyResponse { errorCode = OK, recordData = done.GetRange(0, Math.Min(r.length, done.Count)).ConvertAll(g => g.View(s.Player)) };
        }
    }
}
