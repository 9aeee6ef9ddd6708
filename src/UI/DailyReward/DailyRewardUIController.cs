/*
 * A lazily created singleton that sits between the reward panel and DailyRewardUIMessageProcess.
 * Every response reported through OnGetResponse is turned into a DailyRewardUI.ViewData, and
 * UpdateView pushes the latest snapshot to the panel. Building and pushing are separate calls, so
 * a response by itself does not repaint the view.
 */
using UnityEngine;

namespace UI.DailyReward
{
    public class DailyRewardUIController
    {
        #region parameters

        private DailyRewardUI.ViewData viewData;

        private static DailyRewardUIController _controller;
        private DailyRewardUIMessageProcess _process = new DailyRewardUIMessageProcess();
        private DailyReward_AMFConfig _amfData = new DailyReward_AMFConfig();

        //////////////////////////////////////////////////////////////////// property
        #region property
        DailyRewardUI _view { get { return UIManager.instance.GetUI<DailyRewardUI>(true); } }

        public static DailyRewardUIController instance
        {
            get
            {
                if (_controller == null)
                    _controller = new DailyRewardUIController();
                return _controller;
            }
        }

        public DailyRewardUIMessageProcess process { get{ return _process; } }

        public DailyReward_AMFConfig amfData { get { return _amfData; } }

        #endregion
        #endregion


        /// <summary>
        /// Subscribing here, once per singleton instance, makes every response rebuild the view
        /// data.
        /// </summary>
        private DailyRewardUIController()
        {
            _process.OnGetResponse += GetResponse;
        }

        #region interface methods

        public void SendRequest()
        {
            _process.SendRequest();
        }
        /// <summary>
        /// The callback runs after the process has stored the response and raised OnGetResponse.
        /// </summary>
        public void SendRequest(VoidDelegate callback)
        {
            _process.SendRequest(callback);
        }

        #endregion

        #region events

        void GetResponse()
        {
            // A null rewardInfo leaves the previous snapshot in place.
            if (_process.rewardInfo != null)
                CreateViewData();
        }

        #endregion

        public void SendDailyReward(int days)
        {
            _process.SendDayRewardQuest(days);
        }


        public void CreateViewData()
        {
            // receiveCount adds claimable to claimed rewards; for example, 2 claimed and 1
            // claimable give receiveCount 3 and aniNowIndex 2.
            viewData = new DailyRewardUI.ViewData()
            {
                verifyGolds = GetGoldDataFromAMF(DailyReward_AMFConfig.RewardType.verifyMemberReward),
                purchaseGolds = GetGoldDataFromAMF(DailyReward_AMFConfig.RewardType.purchaseMemberReward),
                aniNowIndex = GetaniNowIndex(),
                receiveCount = process.rewardInfo.purchaseReward + process.rewardInfo.purchaseRewardIsReceive,
                receiveds = Getreceivebool(),
                RewardIsReceive= process.rewardInfo.purchaseRewardIsReceive
            };
        }

        private int GetaniNowIndex()
        {
            // Maps the claimed count to the next day index: 0 to 4 claimed returns that count,
            // exactly 5 returns 4 (day five), and anything above returns -1.
            if (_process.rewardInfo.purchaseRewardIsReceive < 5)
            {
                return _process.rewardInfo.purchaseRewardIsReceive;
            }
            else if(_process.rewardInfo.purchaseRewardIsReceive== 5)
            {
                return 4;
            }
            else
            {
                return -1;
            }
            
        }


        private bool[] Getreceivebool()
        {
            // Always five flags; with 3 claimed the result is true, true, true, false, false.
            bool[] receivebool = new bool[5];
            for(int i = 0; i < 5; i++)
            {
                receivebool[i] = (i < _process.rewardInfo.purchaseRewardIsReceive) ? true : false;
            }
            return receivebool;
        }

        #region private and protected methods

        public void UpdateView()
        {
            _view.UpdateView(viewData);
        }

        private int[] GetGoldDataFromAMF(DailyReward_AMFConfig.RewardType type)
        {
            // Copies the config list for the given type, so the array length follows the
            // configured reward count; both ternary branches read the list for the requested type.
            int[] datas = new int[_amfData.goldCoins[type].Count];
            for (int i = 0; i < datas.Length; i++)
            {
                datas[i] = (type == DailyReward_AMFConfig.RewardType.purchaseMemberReward) ? _amfData.goldCoins[DailyReward_AMFConfig.RewardType.purchaseMemberReward][i] : _amfData.goldCoins[DailyReward_AMFConfig.RewardType.verifyMemberReward][i];
            }
            return datas;
        }

        #endregion
    }
}
