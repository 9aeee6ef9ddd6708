/*
 * Holds the reply to an Apple in-app purchase verification: an error code, a purchase status and
 * an order id, each behind a plain get/set pair. ToString prints all three on one line.
 */
namespace SangoGame
{
    public class SAppleIapVerifyRsponse
    {
        private int errorCode;
        private int iapStatus;
        private string iapOrderId;
        public SAppleIapVerifyRsponse()
        {

        }

        public string getIapOrderId()
        {
            return iapOrderId;
        }

        public void setIapOrderId(string iapOrderId)
        {
            this.iapOrderId = iapOrderId;
        }

        public int getIapStatus()
        {
            return iapStatus;
        }

        public void setIapStatus(int iapStatus)
        {
            this.iapStatus = iapStatus;
        }

        public int getErrorCode()
        {
            return errorCode;
        }

        public void setErrorCode(int errorCode)
        {
            this.errorCode = errorCode;
        }

        public override string ToString()
        {
            string ret;

            // The fields print in the order errorCode, iapOrderId, iapStatus, which is not their
            // declaration order. A null order id prints as nothing, since string.Format writes
            // null as an empty string.
            ret = string.Format(
                    "errorCode : {0}, iapOrderId : {1}, iapStatus : {2}",
                    errorCode, iapOrderId, iapStatus);

            return ret;
        }
    }
}
