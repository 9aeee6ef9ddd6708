/*
 * Carries the error code of an Apple in-app purchase cash request, and ToString renders it for
 * logging.
 */
namespace SangoGame
{
    public class SAppleIapAskCashResponse
    {
        private int errorCode;

        public SAppleIapAskCashResponse()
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

        public override string ToString()
        {
            string ret;

            // For example, code 3 formats as "errorCode : 3".
            ret = string.Format(
                    "errorCode : {0}",
                    errorCode);

            return ret;
        }
    }
}
