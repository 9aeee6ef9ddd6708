// State of the item box: each character's crystals beside its items (Character.Items, Account.Items), the item
// table the game's file host serves (www/itemData.json, the ItemData rows the client reads too), serial numbers,
// and the items and crystals that settings.json gives out when the state starts.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace GameServer
{
    public partial class Character
    {
        public int Crystal;
    }

    public partial class State
    {
        private Dictionary<string, ItemData> m_itemTable;
        private int m_lastItemSn;

        /// <summary>The row of the item table for this id, or null for an id the table lacks.</summary>
        public ItemData ItemInfo(string itemId)
        {
            if (m_itemTable == null)
            {
                m_itemTable = new Dictionary<string, ItemData>();
                foreach (ItemData row in JsonConvert.DeserializeObject<List<ItemData>>(File.ReadAllText(Path.Combine(Settings.Www, "itemData.json"))))
                {
                    m_itemTable[row.itemId] = row;
                }
            }
            ItemData data;
            return itemId != null && m_itemTable.TryGetValue(itemId, out data) ? data : null;
        }

        private void SeedItems()
        {
            foreach (Settings.ItemBoxSetting box in Settings.ItemBoxes)
            {
                Character c = FindCharacter(x => x.Name == box.Character);
                c.Crystal = box.Crystal;
                box.Items.ForEach(i => GiveItem(c.Items, i, i.count));
                box.AccountItems.ForEach(i => GiveItem(c.Account.Items, i, i.count));
            }
        }

        /// <summary>Puts count of this item into the pack: a stackable one onto the entry of the same id and level,
        /// others as one entry each under a new serial number. Returns the entries that changed.</summary>
        public List<SSimpleItem> GiveItem(List<SSimpleItem> pack, SSimpleItem item, int count)
        {
            List<SSimpleItem> changed = new List<SSimpleItem>();
            ItemData info = ItemInfo(item.itemId);
            SSimpleItem same = pack.Find(x => x.itemId == item.itemId && x.refineLevel == item.refineLevel);
            if (info != null && info.stackable == (int)ItemStackable.CAN_STACK && same != null)
            {
                same.count += count;
                changed.Add(same);
                return changed;
            }
            int entries = info != null && info.stackable == (int)ItemStackable.CAN_STACK ? 1 : count;
            for (int i = 0; i < entries; i++)
            {
                SSimpleItem entry = new SSimpleItem(item);
                entry.sn = (++m_lastItemSn).ToString();
                entry.count = entries == 1 ? count : 1;
                pack.Add(entry);
                changed.Add(entry);
            }
            return changed;
        }

        /// <summary>Takes count of the entry with this serial number out of the pack (an entry that reaches 0 leaves
        /// it). Returns the entry as it now stands, or null when the pack lacks it or holds fewer.</summary>
        public SSimpleItem TakeItem(List<SSimpleItem> pack, string sn, int count)
        {
            SSimpleItem entry = pack.Find(x => x.sn == sn);
            if (entry == null || count <= 0 || entry.count < count)
            {
                return null;
            }
            entry.count -= count;
            if (entry.count == 0)
            {
                pack.Remove(entry);
            }
            return entry;
        }
    }
}
