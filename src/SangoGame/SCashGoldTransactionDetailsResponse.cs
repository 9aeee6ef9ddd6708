/*
 * Holds a list of cash log entries, an error code and a hasDetailLeft flag as public fields that
 * are written directly.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SCashGoldTransactionDetailsResponse
    {
        public bool hasDetailLeft;
        public List<SSimpleCashLog> transactionDetails;
        public int errorCode;
        public SCashGoldTransactionDetailsResponse() {
            
        }
    }
}
