/*
 * Loads ContinuousLoginRewardBin.bin in its public constructor and works out in advance, for each
 * RewardType, the gold coin amount for every day in dataMap. There is no singleton, so each new
 * instance reads and parses the file again.
 */
using System;
using AMF;
using System.Collections.Generic;
using System.Collections;

namespace UI.DailyReward
{
    public class DailyReward_AMFConfig : AMFConfigLoader
    {
        /// <summary>
        /// Member names are turned into file keys with ToString, so renaming a member changes which
        /// key is read.
        /// </summary>
        public enum RewardType
        {            
            verifyMemberReward = 0, //書替會員
            purchaseMemberReward = 1, //付費會員
        }

        /// <summary>
        /// The outer key is the reward type and the inner key is a zero-based day, so day 0 holds
        /// the data stored under dataMap key "1".
        /// </summary>
        public Dictionary<RewardType, Dictionary<int, int>> goldCoins = new Dictionary<RewardType, Dictionary<int, int>>(); //控制顯示的Gold

        public DailyReward_AMFConfig()
        {
            LoadData();
        }       
     
        void LoadData() 
        {
            LoadFromPath("ContinuousLoginRewardBin.bin");
            var _dataMap = amfConfigData["dataMap"] as Hashtable;          

            foreach (RewardType _tmpRewardType in Enum.GetValues(typeof(RewardType)))
            {
                Dictionary<int, int> _tmpGoldCoins = new Dictionary<int, int>();
                // Day keys are expected to run from "1" to Count. For example, three entries fill
                // days 0–2 from keys "1" to "3". A gap in the numbering stores 0 for the missing
                // day and never reads the higher one. If dataMap is missing, _dataMap is null and
                // Count throws.
                for (int i = 0; i < _dataMap.Count; i++)
                {            
                    _tmpGoldCoins.Add(i, GetDayGold(i + 1, _tmpRewardType));
                }
                
                goldCoins.Add(_tmpRewardType, _tmpGoldCoins);
            }
        }

        int GetDayGold(int whichday, RewardType reward)
        {
            var _dataMap = amfConfigData["dataMap"] as Hashtable;
            if (_dataMap == null)
                return 0;

            var _whichDay = _dataMap[whichday.ToString()] as Hashtable;
            if (_whichDay == null)
                return 0;

            var _onlyGold = _whichDay[reward.ToString()] as Hashtable;
            if (_onlyGold == null)
                return 0;            

            // A missing goldCoin prints as "0" and returns 0. Any other value is fetched again and
            // must be a string, since as string gives null for other types and int.Parse(null)
            // throws. For example, "500" returns 500.
            string _temp = (_onlyGold["goldCoin"] ?? 0).ToString();
            return _temp == "0" ? 0 : int.Parse((((amfConfigData["dataMap"] as Hashtable)[whichday.ToString()] as Hashtable)[reward.ToString()] as Hashtable)["goldCoin"] as string);
        }

        /// <summary>
        /// Looks up the day by the string key it is given, such as "1", and returns the itemList
        /// array, or null when that value is not an object[]. A missing day or reward entry throws
        /// NullReferenceException.
        /// </summary>
        object GetBounsPack(string whichday, RewardType reward)
        {
            return (((amfConfigData["dataMap"] as Hashtable)[whichday] as Hashtable)[reward.ToString()] as Hashtable)["itemList"] as object[];
        }
    }
}
