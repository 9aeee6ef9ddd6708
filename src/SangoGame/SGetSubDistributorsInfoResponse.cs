/*
 * Holds a page of sub-distributor entries along with a total page count, an invite code count, two
 * commission amounts and an error code. All of them go through plain get/set pairs with no checks,
 * so unset numbers read as 0.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SGetSubDistributorsInfoResponse
    {
        private int totalPage;
        private int inviteCodeNum;
        /// <summary>
        /// Both commission amounts are ints with no unit or scaling applied here.
        /// </summary>
        private int levelUpMoneyComm;
        /// <summary>
        /// The accessor names keep the spelling designatedLeveMoneyComm, so callers must match it
        /// exactly when reading or writing this value.
        /// </summary>
        private int designatedLeveMoneyComm;
        private int errorCode;
        /// <summary>
        /// Starts as an empty list, so a reply that never calls setSubDistributors still gives an
        /// empty list instead of null.
        /// </summary>
        private List<SubDistributorInfo> subDistributors = new List<SubDistributorInfo>();

        public SGetSubDistributorsInfoResponse()
        {

        }

        public List<SubDistributorInfo> getSubDistributors()
        {
            return subDistributors;
        }

        public void setSubDistributors(List<SubDistributorInfo> subDistributors)
        {
            this.subDistributors = subDistributors;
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

        public int getInviteCodeNum()
        {
            return inviteCodeNum;
        }

        public void setInviteCodeNum(int inviteCodeNum)
        {
            this.inviteCodeNum = inviteCodeNum;
        }

        public int getLevelUpMoneyComm()
        {
            return levelUpMoneyComm;
        }

        public void setLevelUpMoneyComm(int levelUpMoneyComm)
        {
            this.levelUpMoneyComm = levelUpMoneyComm;
        }

        public int getDesignatedLeveMoneyComm()
        {
            return designatedLeveMoneyComm;
        }

        public void setDesignatedLeveMoneyComm(int designatedLeveMoneyComm)
        {
            this.designatedLeveMoneyComm = designatedLeveMoneyComm;
        }
    }
}
