/*
 * Holds a page of terminated account entries with a total page count and an error code, each
 * through a get/set pair.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SGetTerminatedAccountListResponse
    {
        private int errorCode;
        private int totalPage;
        /// <summary>
        /// Unlike the lists in some other replies here, this one has no initializer, so
        /// getTerminatedAccountDatas returns null until a list is set.
        /// </summary>
        private List<TerminatedAccountData> terminatedAccountDatas;

        public SGetTerminatedAccountListResponse()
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

        public List<TerminatedAccountData> getTerminatedAccountDatas()
        {
            return terminatedAccountDatas;
        }

        public void setTerminatedAccountDatas(List<TerminatedAccountData> terminatedAccountDatas)
        {
            this.terminatedAccountDatas = terminatedAccountDatas;
        }

        public int getTotalPage()
        {
            return totalPage;
        }

        public void setTotalPage(int totalPage)
        {
            this.totalPage = totalPage;
        }
    }
}
