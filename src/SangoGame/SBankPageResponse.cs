/*
 * Exposes an error code and the bank gold amount, kept as a string, as public fields.
 */
namespace SangoGame
{
    public class SBankPageResponse
    {
        public int errorCode;
        public string bankGold;
        public SBankPageResponse() {
           
        }
    }
}
