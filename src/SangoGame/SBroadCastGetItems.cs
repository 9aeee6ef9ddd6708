/*
 * Carries an error code and a list of broadcast items, each behind a get/set pair. The item list
 * is null until setItems runs and is handed out by reference.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SBroadCastGetItems
    {
        private int errorCode;
        private List<SSimpleItem> items;

        public SBroadCastGetItems()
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

        public List<SSimpleItem> getItems()
        {
            return items;
        }

        public void setItems(List<SSimpleItem> items)
        {
            this.items = items;
        }
    }
}
