// Settings of the item box and gifts: each character's starting items, account items and crystals, what a bonus
// pack holds (its fixed items and the list one random item is drawn from), the gift rules the lobby shows and
// checks (common settings) and how long a gift order waits.
using System.Collections.Generic;

namespace GameServer
{
    public partial class Settings
    {
        public List<ItemBoxSetting> ItemBoxes = new List<ItemBoxSetting>();
        public Dictionary<string, BonusPackSetting> BonusPacks = new Dictionary<string, BonusPackSetting>();
        public int GiftLevel = 0;
        public long GiftKeepMoney = 0;
        public int GiftFeePercent = 0;
        public int GiftTimeoutMinutes = 1440;

        public class ItemBoxSetting
        {
            public string Character;
            public int Crystal;
            public List<SSimpleItem> Items = new List<SSimpleItem>();
            public List<SSimpleItem> AccountItems = new List<SSimpleItem>();
        }

        public class BonusPackSetting
        {
            public List<SSimpleItem> Fixed = new List<SSimpleItem>();
            public List<SSimpleItem> Random = new List<SSimpleItem>();
        }
    }
}
