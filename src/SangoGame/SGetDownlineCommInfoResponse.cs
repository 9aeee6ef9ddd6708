/*
 * Holds a page of down-line commission entries together with a total page count and an error code,
 * each through a get/set pair.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SGetDownlineCommInfoResponse
    {
        private int totalPage;
        private int errorCode;
        /// <summary>
        /// Starts as an empty list, so a reader gets an empty list rather than null until
        /// setDownlineCommInfos stores another list, which may itself be null.
        /// </summary>
        private List<DownlineCommInfo> downlineCommInfos = new List<DownlineCommInfo>();

        public SGetDownlineCommInfoResponse()
        {

        }

        public List<DownlineCommInfo> getDownlineCommInfos()
        {
            return downlineCommInfos;
        }

        public void setDownlineCommInfos(List<DownlineCommInfo> downlineCommInfos)
        {
            this.downlineCommInfos = downlineCommInfos;
        }

        public int getTotalPage()
        {
            return totalPage;
        }

        public void setTotalPage(int totalPage)
        {
            this.totalPage = totalPage;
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
