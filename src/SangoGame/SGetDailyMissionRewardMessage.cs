/*
 * Holds the reply to claiming a daily mission reward: an error code, a reward-times count, and the
 * reward item's id, amount and par value. Each field is a plain get/set pair with no checks, so
 * unset fields read as 0 or null.
 */
namespace SangoGame
{
    public class SGetDailyMissionRewardMessage
    {
        private int errorCode;
        private int getRewardTimes;
        /// <summary>
        /// The item id is a string, while the amount and the par value are ints.
        /// </summary>
        private string rewardItemID;
        private int rewardItemAmount;
        private int rewardParValue;

        public SGetDailyMissionRewardMessage()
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

        /// <summary>
        /// The doubled "GetGet" comes from adding the get prefix to the field name getRewardTimes,
        /// and callers must use it exactly as spelled.
        /// </summary>
        public int getGetRewardTimes()
        {
            return getRewardTimes;
        }

        public void setGetRewardTimes(int getRewardTimes)
        {
            this.getRewardTimes = getRewardTimes;
        }

        public string getRewardItemID()
        {
            return rewardItemID;
        }

        public void setRewardItemID(string rewardItemID)
        {
            this.rewardItemID = rewardItemID;
        }

        public int getRewardItemAmount()
        {
            return rewardItemAmount;
        }

        public void setRewardItemAmount(int rewardItemAmount)
        {
            this.rewardItemAmount = rewardItemAmount;
        }

        public int getRewardParValue()
        {
            return rewardParValue;
        }

        public void setRewardParValue(int rewardParValue)
        {
            this.rewardParValue = rewardParValue;
        }
    }
}
