/*
 * Holds the reply to a request for an in-app purchase order id: the order and product ids, a store
 * limit, a total stored value and an error code. Each field has a get/set pair with no checks.
 * Nothing here compares the total against the limit or rounds either amount.
 */
namespace SangoGame
{
    public class SApplyIAPOrderIDResponse
    {
        private string orderID;
        private string productID;
        /// <summary>
        /// Both store amounts are doubles, so an equality test on values produced by arithmetic can
        /// miss by a rounding error.
        /// </summary>
        private double storeLimit;
        private double totalStoreValue;
        private int errorCode;

        public SApplyIAPOrderIDResponse() {
            
        }

        public int getErrorCode()
        {
            return errorCode;
        }

        public void setErrorCode(int errorCode)
        {
            this.errorCode = errorCode;
        }

        public string getOrderID()
        {
            return orderID;
        }

        public void setOrderID(string orderID)
        {
            this.orderID = orderID;
        }

        public string getProductID()
        {
            return productID;
        }

        public void setProductID(string productID)
        {
            this.productID = productID;
        }

        public double getStoreLimit()
        {
            return storeLimit;
        }

        public void setStoreLimit(double storeLimit)
        {
            this.storeLimit = storeLimit;
        }

        public double getTotalStoreValue()
        {
            return totalStoreValue;
        }

        public void setTotalStoreValue(double totalStoreValue)
        {
            this.totalStoreValue = totalStoreValue;
        }
    }
}
