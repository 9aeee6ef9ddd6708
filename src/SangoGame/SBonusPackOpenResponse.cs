/*
 * Holds the items and error code returned when a bonus pack is opened. The item list starts null
 * and is returned by reference, so callers should check it before iterating.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SBonusPackOpenResponse
    {
        private List<SSimpleItem> items;
        private int errorCode;

        public SBonusPackOpenResponse()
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
