/*
 * Holds the result of a batch gold-coin card exchange: an error code, a finish flag, a total gold
 * coin value and the list of coin items, each behind a plain get/set pair.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SBatchChangeGoldCoinCardResponse
    {
        private int errorCode;
        /// <summary>
        /// Read through isFinish rather than a get-prefixed getter.
        /// </summary>
        private bool finish;
        private long goldCoinValue;
        /// <summary>
        /// Starts null. getGoldCoins returns the stored list itself, so a caller's edits change
        /// this object's list.
        /// </summary>
        private List<SSimpleItem> goldCoins;

        public SBatchChangeGoldCoinCardResponse()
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

        public long getGoldCoinValue()
        {
            return goldCoinValue;
        }

        public void setGoldCoinValue(long goldCoinValue)
        {
            this.goldCoinValue = goldCoinValue;
        }

        public List<SSimpleItem> getGoldCoins()
        {
            return goldCoins;
        }

        public void setGoldCoins(List<SSimpleItem> goldCoins)
        {
            this.goldCoins = goldCoins;
        }

        public bool isFinish()
        {
            return finish;
        }

        public void setFinish(bool finish)
        {
            this.finish = finish;
        }
    }
}
