/*
 * Holds the items taken from an account item list together with an error code. The item list stays
 * null until setItems runs and is passed out by reference.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SGetItemFromAccountItemListResponse
    {
        private List<SSimpleItem> items;
        private int errorCode;

        public SGetItemFromAccountItemListResponse()
        {

        }

        public List<SSimpleItem> getItems()
        {
            return items;
        }

        public void setItems(List<SSimpleItem> items)
        {
            this.items = items;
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
