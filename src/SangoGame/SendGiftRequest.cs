/*
 * Holds a gift request as public fields. The items map from string key to int value starts empty,
 * so entries can be added without a null check.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SendGiftRequest
    {
        public long orderID;
        public string targetName;
        public long sendMoney;
        public bool answer;
        public long start;
        public int length;
        public string password;
        public Dictionary<string, int> items = new Dictionary<string, int>();

        public SendGiftRequest() { }
    }
}
