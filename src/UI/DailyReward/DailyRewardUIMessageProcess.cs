/*
 * Sends the daily reward messages and handles their replies. SendRequest asks for the current
 * streak and stores the reply as rewardInfo before raising OnGetResponse. SendDayRewardQuest
 * claims one day, and GetDayRewardResponse turns the result code into a message box. On success it
 * instead updates rewardInfo locally, refreshes the panel through the controller and plays a
 * reward effect.
 */
using UnityEngine;
using System;

namespace UI.DailyReward
{
    public class DailyRewardUIMessageProcess {
        public ContinuiusRewardInfo rewardInfo;

        public DailyRewardUIMessageProcess() { }

        #region property
        DailyRewardUI _view { get { return UIManager.instance.GetUI<DailyRewardUI>(true); } }

        DailyRewardUIController controller
        {
            get
            {
                return DailyRewardUIController.instance;
            }
        }

        public void SendRequest()
        {
            MessageHandler.instance.send(MessageTypeID.C_CONTINUE_REWARD, MessageTypeID.S_CONTINUE_REWARD, null, GetResponse);
        }
        public void SendRequest(VoidDelegate callback)
        {
            // Combining the delegates this way invokes GetResponse before the caller's callback,
            // so the callback sees the new rewardInfo.
            VoidDelegate handleCallback = new VoidDelegate(GetResponse) + callback;
            MessageHandler.instance.send(MessageTypeID.C_CONTINUE_REWARD, MessageTypeID.S_CONTINUE_REWARD, null, handleCallback);
        }

        #endregion

        #region events
        public event Action OnGetResponse;
        public void GetResponse(object obj)
        {
            // The reply object is cast directly; a null reply gives a null rewardInfo, which the
            // controller skips.
            rewardInfo = (ContinuiusRewardInfo)obj;
            if (OnGetResponse != null)
                OnGetResponse();
        }

        #endregion
        private int m_DayBtn = 0;
        public void SendDayRewardQuest(int days)
        { 
           // Players without the flag are sent to ActiveDepositAdsUI instead, and the panel hides
           // in the AsyShowUI callback; no claim is sent.
           if(!LoginConfig.IshasFirstRewardPlayer)
           {
                UIManager.instance.AsyShowUI<ActiveDepositAdsUI>(delegate (UIBase a) {
                    _view.hideUI();
              });
           }
           else
           {
                m_DayBtn = days;
                Debuger.Log("m_DayBtn - days : " + days);
                MessageHandler.instance.send(MessageTypeID.C_GET_CONTINUE_REWARD, MessageTypeID.S_GET_CONTINUE_REWARD, days, GetDayRewardResponse);
           }
            
        }

        public void GetDayRewardResponse(object received)
        {
            // The reply is unboxed as an int result code; codes other than 0, 1 and 48 are
            // ignored.
            int isReceived = (int)received;
            Debuger.Log("GetDayRewardResponse - received : " + isReceived);
            switch (isReceived)
            {
                case 0:
                    DateTime serverNowTime= User.instance.Game2ServerTime;
                    // Computes the next 09:00 in server time: at 10:30 it rolls to 09:00 tomorrow,
                    // while at 08:00 or exactly 09:00 it stays today.
                    DateTime targetTime = new DateTime(serverNowTime.Year, serverNowTime.Month, serverNowTime.Day,09,00,00);
                    if(DateTime.Compare(serverNowTime, targetTime) > 0)
                    {
                        targetTime = targetTime.AddDays(1);
                    }

                    MessageBoxUI messBtn = (MessageBoxUI)UIManager.instance.GetUI<MessageBoxUI>();
                    string messageContain = string.Format(StringTable_AMFConfig.instance.GetString(8000212),targetTime.ToString());
                    messBtn.ShowSystemWindow(  messageContain
                                            , MessageBoxType.BOX_OK ,null, null, null, null,false,null,true,7f,548);
                    break;
                case 1:
                    // Success is applied locally by moving one reward from claimable to claimed,
                    // with no new status request. The view is then rebuilt, and the red point gets
                    // the remaining claimable count.
                    rewardInfo.purchaseRewardIsReceive = rewardInfo.purchaseRewardIsReceive + 1;
                    rewardInfo.purchaseReward = rewardInfo.purchaseReward - 1;
                    controller.CreateViewData();
                    controller.UpdateView();
                    UIManager.instance.GetUI<MainStageUI>().RedPointUpdateQuery(rewardInfo.purchaseReward, 0);

                    // Reaching five claims queues the item animation for the day-five reward;
                    // earlier days play the coin effect from the widget stored in currentclick.
                    if (rewardInfo.purchaseRewardIsReceive == 5)
                    {
                        ItemAnimData itemAnimData = new ItemAnimData("ADVANCED_BET_KEY", string.Empty, true, 1, false);
                        ItemAnimUI itemAnimUI = UIManager.instance.GetUI<ItemAnimUI>();
                        itemAnimUI.AddAnimationEvent(itemAnimData);
                    }
                    else
                    {
                        UIManager.instance.GetUI<MainStageUI>().Coinpool.GetComponent<Coinpool>().Borneffect(UIManager.instance.GetUI<DailyRewardUI>().currentclick);
                        UIManager.instance.GetUI<MainStageUI>().Coinpool.GetComponent<Coinpool>().CoinInit(3000, UIManager.instance.GetUI<DailyRewardUI>().currentclick);
                    }
                    break;

                case 48:
                    // Code 48 is shown using the shared error-code text.
                    string systemMessage = MessageErrorCodeManager.instance.ChangeErrorCodeToString(48);
                    MessageBoxUI messageBox = (MessageBoxUI)UIManager.instance.GetUI<MessageBoxUI>();
                    messageBox.ShowCustomWindow(systemMessage, MessageBoxType.BOX_OK);
                    break;
            }

        }
    }
}
