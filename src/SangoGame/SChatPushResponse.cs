/*
 * Carries only the error code of a chat push reply, read and written through a single get/set
 * pair.
 */
namespace SangoGame
{
    public class SChatPushResponse
    {
        private int errorCode;

        public SChatPushResponse()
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
    }
}
