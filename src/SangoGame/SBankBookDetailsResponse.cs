/*
 * Holds a list of bank log entries, an error code and a hasDetailLeft flag as public fields, with
 * no accessors.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SBankBookDetailsResponse
    {
        public int errorCode;
        public List<SSimpleBankLog> bankBookDetails;
        public bool hasDetailLeft;
        public SBankBookDetailsResponse() {
           
        }
    }
}
