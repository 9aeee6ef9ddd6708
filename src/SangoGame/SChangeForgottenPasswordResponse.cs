/*
 * Carries the error code and the disable time from a change-forgotten-password reply through plain
 * get/set pairs.
 */
namespace SangoGame
{
    public class SChangeForgottenPasswordResponse
    {
        private int errCode;
        /// <summary>
        /// A long with no unit applied here; it stays 0 until setDisableTime is called.
        /// </summary>
        private long disableTime;

        public SChangeForgottenPasswordResponse()
        {

        }

        public int getErrCode()
        {
            return errCode;
        }

        public void setErrCode(int errCode)
        {
            this.errCode = errCode;
        }

        public long getDisableTime()
        {
            return disableTime;
        }

        public void setDisableTime(long disableTime)
        {
            this.disableTime = disableTime;
        }
    }
}
