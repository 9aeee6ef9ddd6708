/*
 * Holds the sender name and the text of one broadcast message, each a string behind a get/set
 * pair. Both stay null until their setters run, so readers must allow for missing values.
 */
namespace SangoGame
{
    public class SBroadcastMessage
    {
        private string senderName;
        private string message;

        public SBroadcastMessage()
        {

        }

        public string getSenderName()
        {
            return senderName;
        }

        public void setSenderName(string senderName)
        {
            this.senderName = senderName;
        }

        public string getMessage()
        {
            return message;
        }

        public void setMessage(string message)
        {
            this.message = message;
        }
    }
}
