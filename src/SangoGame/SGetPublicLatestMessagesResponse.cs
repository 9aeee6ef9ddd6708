/*
 * Carries the latest public chat messages and an error code. The message list is null until
 * setLatestMessages runs, and the getter returns that same list, so a caller's edits change it
 * here.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SGetPublicLatestMessagesResponse
    {
        private int errorCode;
        private List<ChatMessage> latestMessages;

        public SGetPublicLatestMessagesResponse()
        {

        }

        public int getErrorCode()
        {
            return errorCode;
        }

        public void setErrorCode(int errorCode)
        {
            this.errorCode = errorCode;
        }

        public List<ChatMessage> getLatestMessages()
        {
            return latestMessages;
        }

        public void setLatestMessages(List<ChatMessage> latestMessages)
        {
            this.latestMessages = latestMessages;
        }
    }
}
