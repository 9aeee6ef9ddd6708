/*
 * Holds an error code and two lists of notify entries, recordData and notifyData, both starting
 * empty rather than null.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SendGiftAllNotifyResponse
    {
        public int errorCode;
        public List<NotifyData> recordData = new List<NotifyData>();
        public List<NotifyData> notifyData = new List<NotifyData>();

        public SendGiftAllNotifyResponse()
        {

        }
    }
}
