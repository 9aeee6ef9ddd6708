/*
 * Carries the error code and order id from an in-app purchase verification step, and ToString
 * prints both on one line.
 */
namespace SangoGame
{
    public class SApplyIAPVerifyResponse
    {
        private int errorCode;
        private string iapOrderId;

        public SApplyIAPVerifyResponse()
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

        public string getIapOrderId()
        {
            return iapOrderId;
        }

        public void setIapOrderId(string iapOrderId)
        {
            this.iapOrderId = iapOrderId;
        }

        public override string ToString()
        {
            string ret;

            // A null order id leaves nothing after "iapOrderId : ", because string.Format writes
            // null as an empty string.
            ret = string.Format(
                    "errorCode : {0}, iapOrderId : {1}",
                    errorCode, iapOrderId);

            return ret;
        }
    }
}
