/*
 * Holds the reply to an in-app purchase cash request: an error code, the order id, a purchase
 * type, vip and vipExp values, and a fee end time. Each is read and written through a plain
 * get/set pair.
 */
namespace SangoGame
{
    public class SIapAskCashResponse
    {
        private int errorCode;
        private string iapOrderId;
        private int purchaseType;
        private int vip;
        /// <summary>
        /// vipExp and feeEndTime are longs with no unit applied here.
        /// </summary>
        private long vipExp;
        private long feeEndTime;

        public SIapAskCashResponse()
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

        public int getPurchaseType()
        {
            return purchaseType;
        }

        public void setPurchaseType(int purchaseType)
        {
            this.purchaseType = purchaseType;
        }

        public int getVip()
        {
            return vip;
        }

        public void setVip(int vip)
        {
            this.vip = vip;
        }

        public long getVipExp()
        {
            return vipExp;
        }

        public void setVipExp(long vipExp)
        {
            this.vipExp = vipExp;
        }

        public long getFeeEndTime()
        {
            return feeEndTime;
        }

        public void setFeeEndTime(long feeEndTime)
        {
            this.feeEndTime = feeEndTime;
        }

        public string getIapOrderId()
        {
            return iapOrderId;
        }

        public void setIapOrderId(string iapOrderId)
        {
            this.iapOrderId = iapOrderId;
        }

        /// <summary>
        /// Prints only errorCode and iapOrderId. The purchase type, vip values and fee end time are
        /// left out of the text, so log lines built from it do not show them. A null order id
        /// prints as nothing.
        /// </summary>
        public override string ToString()
        {
            string ret;

            ret = string.Format(
                "errorCode : {0}, iapOrderId : {1}",
                errorCode, iapOrderId);

            return ret;
        }
    }
}
