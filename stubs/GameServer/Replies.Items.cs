// The server stand-in's replies of the item box: use an item (a gold-coin card pays its coins, a treasure box
// gives the items its table row lists), open a bonus pack (its fixed items and one drawn with State.Random), refine
// with crystals, turn every gold-coin card into coins at once, send a broadcast card's message to every player,
// rename with the rename card. Each pushes the changed items and attributes as the game server does.
using System;
using System.Collections.Generic;
using SangoGame;

namespace GameServer
{
    public static partial class Replies
    {
        private static void RegisterItems()
        {
            Handlers[MessageTypeID.C_ZONE_USE_ITEM_REQUEST] = UseItem;
            Handlers[MessageTypeID.C_ZONE_OPEN_BONUS_PACK_REQUEST] = OpenBonusPack;
            Handlers[MessageTypeID.C_ITEM_REFINE_REQUEST] = RefineItem;
            Handlers[MessageTypeID.C_ZONE_BATCH_CHANGE_GOLD_COIN_CARD_RQUEST] = ChangeGoldCoinCards;
            Handlers[MessageTypeID.C_ZONE_USE_BROADCAST_CARD_REQUEST] = UseBroadcastCard;
            On(MessageTypeID.C_ZONE_USE_CHANGE_NAME_CARD_REQUEST, UseChangeNameCard);
        }

        /// <summary>Pushes the item entries as they now stand (a count of 0 takes one away).</summary>
        public static void ItemBoxUpdate(Session s, List<SSimpleItem> changed)
        {
            s.Send(MessageTypeID.S_ZONE_UPDATE_PLAYER_ITEM, Make<SUpdatePlayerItem>("updatedItemList", changed.ConvertAll(i => new SSimpleItem(i))));
        }

        /// <summary>Pushes the player's coins and crystals.</summary>
        public static void ItemBoxAttributes(Session s, Character c)
        {
            s.Send(MessageTypeID.S_ZONE_UPDATE_PLAYER_ATTRIBUTE, Make<SUpdatePlayerAttribute>("updatedAttrList", new List<UpdateAttribute>
            {
                Make<UpdateAttribute>("id", (int)ePlayerAttributeId.Money, "value", c.Gold.ToString()),
                Make<UpdateAttribute>("id", (int)ePlayerAttributeId.Crystal, "value", c.Crystal.ToString()),
            }));
        }

        private static void UseItem(Session s, object o)
        {
            CUseItemRequest r = (CUseItemRequest)o;
            State state = s.Server.State;
            Character c = s.Player;
            SSimpleItem item = c.Items.Find(x => x.sn == r.getUseItemSn());
            ItemData info = item == null ? null : state.ItemInfo(item.itemId);
            if (item == null)
            {
                s.Reply(MessageTypeID.C_ZONE_USE_ITEM_REQUEST, (int)MessageErrorCode.USE_ITEM_ITEM_NOT_FOUND_FROM_PLAYER);
                return;
            }
            if (info == null)
            {
                s.Reply(MessageTypeID.C_ZONE_USE_ITEM_REQUEST, (int)MessageErrorCode.USE_ITEM_ITEM_NOT_FOUND_FROM_BIN);
                return;
            }
            List<SSimpleItem> contents;
            switch (info.classId)
            {
                case ItemClass.GOLD_COIN:
                    contents = null;
                    break;
                case ItemClass.TREASURE_BOX:
                    contents = info.fixItemListClient;
                    break;
                default:
                    s.Reply(MessageTypeID.C_ZONE_USE_ITEM_REQUEST, (int)MessageErrorCode.CANT_USE_ITEM_NOW);
                    return;
            }
            List<SSimpleItem> changed = new List<SSimpleItem> { state.TakeItem(c.Items, item.sn, 1) };
            s.Reply(MessageTypeID.C_ZONE_USE_ITEM_REQUEST, OK);
            if (contents == null)
            {
                c.Gold += Convert.ToInt64(item.dynamicValues[0]);
                ItemBoxAttributes(s, c);
            }
            else
            {
                contents.ForEach(i => changed.AddRange(state.GiveItem(c.Items, i, i.count)));
                s.Send(MessageTypeID.S_ITEM_BROADCAST_GET_ITEMS, Make<SBroadCastGetItems>("errorCode", OK, "items", contents));
            }
            ItemBoxUpdate(s, changed);
        }

        private static void OpenBonusPack(Session s, object o)
        {
            CBonusPackOpenRequest r = (CBonusPackOpenRequest)o;
            State state = s.Server.State;
            Character c = s.Player;
            List<SSimpleItem> pack = r.getPackType() == 0 ? c.Account.Items : c.Items;
            SSimpleItem item = pack.Find(x => x.sn == r.getItemSn());
            Settings.BonusPackSetting content = null;
            int error = OK;
            if (item == null)
            {
                error = (int)(r.getPackType() == 0 ? MessageErrorCode.ITEM_NOT_FOUND_FROM_ACCOUNT_ITEM_LIST : MessageErrorCode.USE_ITEM_ITEM_NOT_FOUND_FROM_PLAYER);
            }
            else if (!s.Server.Settings.BonusPacks.TryGetValue(item.itemId, out content) || content.Fixed.Count + content.Random.Count == 0)
            {
                error = (int)MessageErrorCode.ITEM_BONUS_PACK_CONTENT_NULL;
            }
            if (error != OK)
            {
                s.Reply(MessageTypeID.C_ZONE_OPEN_BONUS_PACK_REQUEST, Make<SBonusPackOpenResponse>("errorCode", error));
                return;
            }
            List<SSimpleItem> got = new List<SSimpleItem>(content.Fixed);
            if (content.Random.Count > 0)
            {
                got.Add(content.Random[state.Random.Next(content.Random.Count)]);
            }
            List<SSimpleItem> changed = new List<SSimpleItem>();
            SSimpleItem left = state.TakeItem(pack, item.sn, 1);
            if (pack == c.Items)
            {
                changed.Add(left);
            }
            got.ForEach(i => changed.AddRange(state.GiveItem(c.Items, i, i.count)));
            s.Reply(MessageTypeID.C_ZONE_OPEN_BONUS_PACK_REQUEST, Make<SBonusPackOpenResponse>("errorCode", OK, "items", got));
            ItemBoxUpdate(s, changed);
        }

        private static void RefineItem(Session s, object o)
        {
            State state = s.Server.State;
            Character c = s.Player;
            SSimpleItem item = c.Items.Find(x => x.sn == (string)o);
            ItemData info = item == null ? null : state.ItemInfo(item.itemId);
            int error = OK;
            if (item == null)
            {
                error = (int)MessageErrorCode.USE_ITEM_ITEM_NOT_FOUND_FROM_PLAYER;
            }
            else if (info == null || info.refineCrystalCostList == null || info.refineCrystalCostList.Length == 0)
            {
                error = (int)MessageErrorCode.ITEM_REFINE_ITEM_CAN_NOT_REFINE;
            }
            else if (item.refineLevel >= 5 || item.refineLevel >= info.refineCrystalCostList.Length)
            {
                error = (int)MessageErrorCode.ITEM_REFINE_REACH_MAX_LEVEL;
            }
            else if (item.refineEndTime <= state.Now())
            {
                error = (int)MessageErrorCode.ITEM_REFINE_REFINE_TIME_EXPIRE;
            }
            else if (c.Crystal < info.refineCrystalCostList[item.refineLevel])
            {
                error = (int)MessageErrorCode.CHANGE_ITEM_CURRENT_COUNT_NOT_ENOUGH;
            }
            if (error != OK)
            {
                s.Reply(MessageTypeID.C_ITEM_REFINE_REQUEST, Make<SItemRefineResult>("errorCode", error));
                return;
            }
            c.Crystal -= info.refineCrystalCostList[item.refineLevel];
            item.refineLevel++;
            ItemBoxAttributes(s, c);
            ItemBoxUpdate(s, new List<SSimpleItem> { item });
            s.Reply(MessageTypeID.C_ITEM_REFINE_REQUEST, Make<SItemRefineResult>("errorCode", OK, "updateItem", new SSimpleItem(item)));
        }

        private static void ChangeGoldCoinCards(Session s, object o)
        {
            State state = s.Server.State;
            Character c = s.Player;
            List<SSimpleItem> cards = c.Items.FindAll(x => state.ItemInfo(x.itemId) != null && state.ItemInfo(x.itemId).classId == ItemClass.GOLD_COIN);
            if (cards.Count == 0)
            {
                s.Reply(MessageTypeID.C_ZONE_BATCH_CHANGE_GOLD_COIN_CARD_RQUEST, Make<SBatchChangeGoldCoinCardResponse>("errorCode", (int)MessageErrorCode.ITEM_CAN_NOT_BATCH_CHANGE_GOLD_COIN_CARD_NOW));
                return;
            }
            List<SSimpleItem> used = new List<SSimpleItem>();
            long value = 0;
            foreach (SSimpleItem card in cards)
            {
                for (int n = card.count; n > 0; n--)
                {
                    value += Convert.ToInt64(card.dynamicValues[0]);
                    used.Add(new SSimpleItem(card) { count = 1 });
                }
                state.TakeItem(c.Items, card.sn, card.count);
            }
            c.Gold += value;
            ItemBoxUpdate(s, cards);
            ItemBoxAttributes(s, c);
            s.Reply(MessageTypeID.C_ZONE_BATCH_CHANGE_GOLD_COIN_CARD_RQUEST, Make<SBatchChangeGoldCoinCardResponse>("errorCode", OK, "finish", true, "goldCoinValue", value, "goldCoins", used));
        }

        private static void UseBroadcastCard(Session s, object o)
        {
            CUseBroadcastCardRequest r = (CUseBroadcastCardRequest)o;
            State state = s.Server.State;
            SSimpleItem card = s.Player.Items.Find(x => x.sn == r.getCardSn());
            int error = OK;
            if (card == null)
            {
                error = (int)MessageErrorCode.USE_ITEM_ITEM_NOT_FOUND_FROM_PLAYER;
            }
            else if (state.ItemInfo(card.itemId) == null || state.ItemInfo(card.itemId).classId != ItemClass.CHANNEL_BROADCAST_CARD)
            {
                error = (int)MessageErrorCode.USE_ITEM_ITEM_IS_NOT_BROADCAST_CARD;
            }
            else if (string.IsNullOrEmpty(r.getMessage()))
            {
                error = (int)MessageErrorCode.USE_ITEM_BROADCAST_MESSAGE_IS_EMPTY;
            }
            s.Reply(MessageTypeID.C_ZONE_USE_BROADCAST_CARD_REQUEST, error);
            if (error != OK)
            {
                return;
            }
            ItemBoxUpdate(s, new List<SSimpleItem> { state.TakeItem(s.Player.Items, card.sn, 1) });
            SBroadcastMessage message = Make<SBroadcastMessage>("senderName", s.Player.Name, "message", r.getMessage());
            foreach (Session other in s.Server.Sessions())
            {
                if (other.Player != null)
                {
                    other.Send(MessageTypeID.S_ZONE_BROADCAST_MESSAGE, message);
                }
            }
        }

        private static object UseChangeNameCard(Session s, object o)
        {
            CUseChangeNameCardRequest r = (CUseChangeNameCardRequest)o;
            State state = s.Server.State;
            Character c = s.Player;
            SSimpleItem card = c.Items.Find(x => x.sn == r.getItemSn());
            int error = OK;
            if (card == null || state.ItemInfo(card.itemId) == null || state.ItemInfo(card.itemId).classId != ItemClass.CHANGE_NAME)
            {
                error = (int)MessageErrorCode.USE_ITEM_ITEM_NOT_FOUND_FROM_PLAYER;
            }
            else if (string.IsNullOrEmpty(r.getName()))
            {
                error = (int)MessageErrorCode.LOGIN_NAME_VERIFY_CANNOT_BE_NULL;
            }
            else if (r.getName() == c.Name)
            {
                error = (int)MessageErrorCode.LOGIN_NAME_VERIFY_SAME_AS_ORG_NAME;
            }
            else if (state.FindCharacter(x => x.Name == r.getName()) != null)
            {
                error = (int)MessageErrorCode.LOGIN_NAME_VERIFY_CHARACTER_NAME_USED;
            }
            if (error != OK)
            {
                return Make<SUseChangeNameCardResponse>("errorCode", error);
            }
            c.Name = r.getName();
            ItemBoxUpdate(s, new List<SSimpleItem> { state.TakeItem(c.Items, card.sn, 1) });
            return Make<SUseChangeNameCardResponse>("errorCode", OK, "name", c.Name);
        }
    }
}
