/*
 * Exposes an error code and the bank gold amount, kept as text, through public fields.
 */
namespace SangoGame
{
    public class SGetRebateCoinResponse
    {
        public int errorCode;
        public string bankGold;
        public SGetRebateCoinResponse()
        {

        }
    }
}
