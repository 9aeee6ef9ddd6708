/*
 * Carries one gift notice as public fields, including order id and number, coin and charge
 * amounts, and an items map that starts null.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SendGiftNotifyMessage
    {
        public long orderID;
        public string orderNumber;
        public long goldCoin;
        public long charge;
        public string fromName;
        public bool answer;
        public Dictionary<string, SSimpleItem> items;
        public long createTime;

        public SendGiftNotifyMessage() {
            
        }
    }
}
