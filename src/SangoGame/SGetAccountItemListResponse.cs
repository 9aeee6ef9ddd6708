/*
 * Holds the error code and the item box of an account item list reply, each through a get/set
 * pair.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SGetAccountItemListResponse
    {
        private int errorCode;
        /// <summary>
        /// Starts as an empty list, so getAccountItemBox returns an empty list rather than null
        /// until setAccountItemBox replaces it, possibly with null.
        /// </summary>
        private List<SSimpleItem> accountItemBox = new List<SSimpleItem>();

        public SGetAccountItemListResponse()
        {

        }

        public List<SSimpleItem> getAccountItemBox()
        {
            return accountItemBox;
        }

        public void setAccountItemBox(List<SSimpleItem> accountItemBox)
        {
            this.accountItemBox = accountItemBox;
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
