/*
 * Holds one page of a down-line list: a result code, a maxPage count and the list entries, each
 * behind a get/set pair with no checks.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SGetDownLineListResponse
    {
        /// <summary>
        /// This reply names its status resultCode rather than errorCode, unlike many other replies
        /// here.
        /// </summary>
        private int resultCode;
        private int maxPage;
        /// <summary>
        /// Null until setDownLineList runs.
        /// </summary>
        private List<DownLineInfo> downLineList;

        public SGetDownLineListResponse()
        {

        }

        public int getResultCode()
        {
            return resultCode;
        }

        public void setResultCode(int resultCode)
        {
            this.resultCode = resultCode;
        }

        public int getMaxPage()
        {
            return maxPage;
        }

        public void setMaxPage(int maxPage)
        {
            this.maxPage = maxPage;
        }

        public List<DownLineInfo> getDownLineList()
        {
            return downLineList;
        }

        public void setDownLineList(List<DownLineInfo> downLineList)
        {
            this.downLineList = downLineList;
        }
    }
}
