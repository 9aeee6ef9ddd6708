// Settings of the card draw (QUANOTRA): its halls as the hall list offers them (the level a hall needs, the coins one
// voucher costs and the voucher's item id) and the twelve cards a round of each hall lays out, each a prize item of
// the item table or null (no prize).
using System.Collections.Generic;

namespace GameServer
{
    public partial class Settings
    {
        public List<QuanotraHallSetting> QuanotraHalls = new List<QuanotraHallSetting>();

        public class QuanotraHallSetting
        {
            public string Hall;
            public int Level = 1;
            public int VoucherPrice;
            public string Voucher;
            public List<SSimpleItem> Cards = new List<SSimpleItem>();
        }
    }
}
