/*
 * Holds a gift reply as public fields. nowGoldCoin is kept as text while the other coin amounts
 * are longs, and the items map starts null.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SendGiftResponse
    {
        public long orderID;
        public string orderNumber;
        public long goldCoin;
        public string nowGoldCoin;
        public long returnGoldCoin;
        public long charge;
        public long createTime;
        public Dictionary<string, SSimpleItem> items;
        public long disableTime;
        public int errorTimes;
        public bool answer;
        public int errorCode;

        public SendGiftResponse()
        {

        }
    }
}
