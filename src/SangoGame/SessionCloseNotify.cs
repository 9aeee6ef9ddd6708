/*
 * Carries a session id and its close type through get/set pairs that store and return the values
 * as given.
 */
namespace SangoGame
{
    public class SessionCloseNotify
    {
        private GUID sessionID;
        private CloseType closeType;

        public SessionCloseNotify() {
            
        }

        public GUID getSessionID()
        {
            return sessionID;
        }

        public void setSessionID(GUID sessionID)
        {
            this.sessionID = sessionID;
        }

        public CloseType getCloseType()
        {
            return closeType;
        }

        public void setCloseType(CloseType closeType)
        {
            this.closeType = closeType;
        }
    }
}
