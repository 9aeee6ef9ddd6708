/*
 * Holds the error code and the distributor name sent in a distributor setting notice. The name
 * stays null until setDistributorName runs, and both values are stored and returned unchanged.
 */
namespace SangoGame
{
    public class SDistributorSettingNotfiy
    {
        private int errorCode;
        private string distributorName;

        public SDistributorSettingNotfiy()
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

        public string getDistributorName()
        {
            return distributorName;
        }

        public void setDistributorName(string distributorName)
        {
            this.distributorName = distributorName;
        }
    }
}
