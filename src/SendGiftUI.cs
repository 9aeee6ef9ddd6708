/*
 * Runs the gift window, which has three tabs (send, get, record), a rules panel and a red-dot
 * counter. init resolves the prefab nodes and wires the buttons, so it must run before showUI,
 * hideUI or Update use any field. While the window is shown it listens for the gift response IDs.
 * HandleEvent only queues each event in a shared static queue, and Update handles one queued event
 * per call in MessageDeQueue. That handler shows message boxes, asks MainStage to refresh gift
 * notify data and refreshes whichever tab group is active.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using UnityEngine;
using UnityEngine.UI;

//--------------------------------------------------------------------
//SendGiftUI
//--------------------------------------------------------------------
public class SendGiftUI : UIBase
{
    /// <summary>
    /// Every path is relative to UIGameObject's transform and is looked up once in init. If a node
    /// in the prefab is renamed, Find returns null and the .gameObject or GetComponent call in init
    /// throws.
    /// </summary>
    private const string sBtnExit = "Root/StaticObj/Exit";
    private const string sMask = "Root/StaticObj/Mask";

    private const string sGroupSend = "Root/SendGroup";
    private const string sGroupGet = "Root/GetGroup";
    private const string sGroupRecord = "Root/RecordGroup";

    /// <summary>
    /// OpenGroup tells the tabs apart by the clicked object's name, so the last segment of each
    /// path ("BtnRecord", "BtnGet", "BtnSend") must match the case labels in its switch.
    /// </summary>
    private const string sTabRecord = "Root/TabGroup/BtnRecord";
    private const string sTabGet = "Root/TabGroup/BtnGet";
    private const string sTabSend = "Root/TabGroup/BtnSend";

    /// <summary>
    /// EnableRedDotSG toggles this red dot and fills the child Text with the count of gifts waiting
    /// for an answer.
    /// </summary>
    private const string sRedDotSG = "Root/NotifyGroup/RedDot_SGNotify";
    private const string sRedDotCount = "Root/NotifyGroup/RedDot_SGNotify/Text";

    /// <summary>
    /// showUI activates this rules panel each time the window opens. The Text at sRuleCount
    /// receives the level, money and fee conditions that OpenSendRuleObj formats.
    /// </summary>
    private const string sSendRule = "Root/RuleObj";
    private const string sRuleCount = "Root/RuleObj/DescriptionScroll/Viewport/Content/ConditionText";
    private const string sRuleConfirm = "Root/RuleObj/ConfirmBtn";
    private const string sRuleCancle = "Root/RuleObj/CancelBtn";

    private GameObject m_goBtnExit;
    private GameObject m_goMask;

    private GameObject m_goGroupSend;
    private GameObject m_goGroupGet;
    private GameObject m_goGroupRecord;

    private GameObject m_goTabRecord;
    private GameObject m_goTabGet;
    private GameObject m_goTabSend;

    private GameObject m_goRedDotSG;
    private Text m_goRedDotCount;

    /// <summary>
    /// These components sit on the three group objects. This class passes reset, list refresh,
    /// record request and detail display to them.
    /// </summary>
    private SGSendGroup m_cpGroupSend;
    private SGGetGroup m_cpGroupGet;
    private SGRecordGroup m_cpGroupRecord;

    private GameObject m_SendRule;
    private GameObject m_SendRuleConfirmBtn;
    private GameObject m_SendRuleCancleBtn;
    private Text m_SendRuleText;

    /// <summary>
    /// The field is static, so every instance shares one queue. HandleEvent only enqueues, and
    /// MessageDeQueue drains it from Update, so response handling runs inside the UI update loop.
    /// ConcurrentQueue lets enqueue and dequeue happen on different threads without a lock.
    /// </summary>
    static private ConcurrentQueue<GameEventArgs> m_QMsg = new ConcurrentQueue<GameEventArgs>();

    private GameObject m_close;
    private InputField textName;
    private InputField textMoney;
    private InputField textAns;
    private InputField textOrderID;        // Order ID

    private GameObject btn_Step1;
    private GameObject btn_Step2;
    private GameObject btn_Step3;
    private GameObject btn_Step4;
    private GameObject btn_Step5;
    private GameObject btn_Step6;
    private GameObject btn_Step7;

    /// <summary>
    /// The window is registered with UIBase on Layer.Third.
    /// </summary>
    public SendGiftUI()
        : base(Layer.Third)
    {
    }

    /// <summary>
    /// Handlers are attached with +=, so a second call to init would register every click handler
    /// and sound twice.
    /// </summary>
    public override void init()
    {
        //Tab
        this.m_goBtnExit = UIGameObject.transform.Find(sBtnExit).gameObject;
        this.m_goMask = UIGameObject.transform.Find(sMask).gameObject;
        this.m_goGroupSend = UIGameObject.transform.Find(sGroupSend).gameObject;
        this.m_goGroupGet = UIGameObject.transform.Find(sGroupGet).gameObject;
        this.m_goGroupRecord = UIGameObject.transform.Find(sGroupRecord).gameObject;
        this.m_goTabRecord = UIGameObject.transform.Find(sTabRecord).gameObject;
        this.m_goTabGet = UIGameObject.transform.Find(sTabGet).gameObject;
        this.m_goTabSend = UIGameObject.transform.Find(sTabSend).gameObject;
        this.m_goRedDotSG = UIGameObject.transform.Find(sRedDotSG).gameObject;
        this.m_goRedDotCount = UIGameObject.transform.Find(sRedDotCount).GetComponent<Text>();

        this.m_cpGroupSend = this.m_goGroupSend.GetComponent<SGSendGroup>();
        this.m_cpGroupGet = this.m_goGroupGet.GetComponent<SGGetGroup>();
        this.m_cpGroupRecord = this.m_goGroupRecord.GetComponent<SGRecordGroup>();

        this.m_SendRule = UIGameObject.transform.Find(sSendRule).gameObject;
        this.m_SendRuleConfirmBtn = UIGameObject.transform.Find(sRuleConfirm).gameObject;
        this.m_SendRuleCancleBtn = UIGameObject.transform.Find(sRuleCancle).gameObject;
        this.m_SendRuleText = UIGameObject.transform.Find(sRuleCount).GetComponent<Text>();

        // Both the Exit button and the background Mask close the whole window through CloseUI.
        EventTriggerListener.Get(this.m_goBtnExit).onClick += this.CloseUI;
        ButtonEffectSoundListener.SetButtonSound(this.m_goBtnExit, EffectSound.UI_Close, EffectSound.UI_Choose);

        EventTriggerListener.Get(this.m_goMask).onClick += this.CloseUI;
        ButtonEffectSoundListener.SetButtonSound(this.m_goMask, EffectSound.UI_Close);

        // All three tabs share OpenGroup, which receives the clicked GameObject as its argument.
        EventTriggerListener.Get(this.m_goTabRecord).onClick += this.OpenGroup;
        ButtonEffectSoundListener.SetButtonSound(this.m_goTabRecord, EffectSound.UI_Page);

        EventTriggerListener.Get(this.m_goTabGet).onClick += this.OpenGroup;
        ButtonEffectSoundListener.SetButtonSound(this.m_goTabGet, EffectSound.UI_Page);

        EventTriggerListener.Get(this.m_goTabSend).onClick += this.OpenGroup;
        ButtonEffectSoundListener.SetButtonSound(this.m_goTabSend, EffectSound.UI_Page);

        // Confirm only hides the rules panel and may prompt for a bank password. Cancel on the
        // same panel closes the entire window.
        EventTriggerListener.Get(this.m_SendRuleConfirmBtn).onClick += this.CloseSendRuleObj;
        ButtonEffectSoundListener.SetButtonSound(this.m_SendRuleConfirmBtn, EffectSound.UI_Close);

        EventTriggerListener.Get(this.m_SendRuleCancleBtn).onClick += this.CloseUI;
        ButtonEffectSoundListener.SetButtonSound(this.m_SendRuleCancleBtn, EffectSound.UI_Close);
    }

    /// <summary>
    /// 有process回覆時觸發之eventlistener
    /// </summary>
    private void AddEventListener()
    {
        // showUI registers these IDs and hideUI removes them, so server responses queue only while
        // the window is shown. IDs with no matching case in MessageDeQueue, such as
        // S_GIFT_GET_ALL_NOTIFY_RESPONSE, reach its default branch and are only logged.
        this.addEventListener(MessageTypeID.S_GIFT_FIRST_SEND_RESPONSE, this);          // 送禮
        this.addEventListener(MessageTypeID.S_GIFT_SECOND_ACCEPT_RESPONSE, this);         // 第二階收禮
        this.addEventListener(MessageTypeID.S_GIFT_FINIAL_GIVE_RESPONSE, this);  // 第三階拒禮
        this.addEventListener(MessageTypeID.S_GIFT_GET_ALL_NOTIFY_RESPONSE, this);  // RecordUI第一次讀取
        this.addEventListener(MessageTypeID.S_GIFT_GET_RECORD_DETAIL_RESPONSE, this);  // 詳細內容

        this.addEventListener(MessageTypeID.S_GIFT_FIRST_CANCEL_RESPONSE, this);  // 贈禮人退禮

        this.addEventListener(MessageTypeID.S_GIFT_FIRST_CANCEL_RETURN_RESPONSE, this);  // 贈禮人退回退禮

        this.addEventListener(MessageTypeID.S_GIFT_GET_REJECTED_ORDER_RESPONSE, this);  // 受禮者退回

        this.addEventListener(MessageTypeID.S_GIFT_FINAL_TAKEN_RESPONSE, this);  // 第三階收禮

        this.addEventListener(MessageTypeID.S_GIFT_GET_TIME_OUT_ORDER_RESPONSE, this);  // 礼物超时

        this.addEventListener(MessageTypeID.S_GIFT_GET_GMTOOL_RETURN_ORDER_RESPONSE, this);  // Gm工具退禮

    }

    /// <summary>
    /// This must list the same IDs as AddEventListener. Any ID left out would stay subscribed after
    /// the window hides and keep filling the static queue.
    /// </summary>
    private void RemoveEventListener()
    {
        this.removeEventListener(MessageTypeID.S_GIFT_FIRST_SEND_RESPONSE, this);
        this.removeEventListener(MessageTypeID.S_GIFT_SECOND_ACCEPT_RESPONSE, this);
        this.removeEventListener(MessageTypeID.S_GIFT_FINIAL_GIVE_RESPONSE, this);
        this.removeEventListener(MessageTypeID.S_GIFT_GET_ALL_NOTIFY_RESPONSE, this);
        this.removeEventListener(MessageTypeID.S_GIFT_GET_RECORD_DETAIL_RESPONSE, this);
        this.removeEventListener(MessageTypeID.S_GIFT_FIRST_CANCEL_RESPONSE, this);

        this.removeEventListener(MessageTypeID.S_GIFT_FIRST_CANCEL_RETURN_RESPONSE, this);
        this.removeEventListener(MessageTypeID.S_GIFT_GET_REJECTED_ORDER_RESPONSE, this);
        this.removeEventListener(MessageTypeID.S_GIFT_FINAL_TAKEN_RESPONSE, this);
        this.removeEventListener(MessageTypeID.S_GIFT_GET_TIME_OUT_ORDER_RESPONSE, this);
        this.removeEventListener(MessageTypeID.S_GIFT_GET_GMTOOL_RETURN_ORDER_RESPONSE, this);
    }

    /// <summary>
    /// CloseUI asks UIManager to hide the window, then closes the send group's select panel with a
    /// null argument so a panel opened inside that group does not stay open.
    /// </summary>
    private void CloseUI(object obj)
    {
        UIManager.instance.HideUI<SendGiftUI>();    //登出三個Group
        this.m_cpGroupSend.ClickCloseSelectPanel(null);
    }
    private void OpenGroup(object obj)
    {
        // showUI passes null here. That opens the send tab without binding the Enter hotkey,
        // because showUI binds Enter itself right afterwards.
        if (obj == null)
        {
            this.GroupOnOff(true, false, false);

            this.m_cpGroupSend.Rest();
            this.m_cpGroupSend.UpdateInfo();
            return;
        }

        GameObject goType = (GameObject)obj;

        // The match is on the GameObject name only. A click from an object with any other name
        // changes nothing.
        switch (goType.name)
        {
            case "BtnSend":
                this.GroupOnOff(true, false, false);

                this.m_cpGroupSend.Rest();
                this.m_cpGroupSend.UpdateInfo();
                // Only the send tab binds Enter, to the send group's Enter. The other tabs clear
                // the binding so Enter does nothing there.
                HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = this.m_cpGroupSend.Enter;
                break;
            case "BtnGet":
                this.GroupOnOff(false, true, false);
                this.m_cpGroupGet.updateNotifyConfirmListScroll();
                HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
                break;
            case "BtnRecord":
                // The record tab drops its old rows and requests records starting from the group's
                // last complete time. It becomes visible only after the request has gone out.
                this.m_cpGroupRecord.ClearRecordData();
                long time = this.m_cpGroupRecord.GetLastCompleteTime();
                this.m_cpGroupRecord.RequestRecordWithTime(time);
                HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
                this.GroupOnOff(false, false, true);
                break;
        }
    }

    /// <summary>
    /// OpenGroup passes exactly one true flag, and hideUI passes all false. Each flag sets its
    /// group's visibility, its tab button's interactable state and its tab text style.
    /// </summary>
    private void GroupOnOff(bool bSend, bool bGet, bool bRecord)
    {
        this.m_goGroupSend.SetActive(bSend);
        this.m_goGroupGet.SetActive(bGet);
        this.m_goGroupRecord.SetActive(bRecord);

        //改變圖案是否互動
        this.m_goTabSend.GetComponentInChildren<Button>().interactable = bSend;
        this.m_goTabGet.GetComponentInChildren<Button>().interactable = bGet;
        this.m_goTabRecord.GetComponentInChildren<Button>().interactable = bRecord;

        //改變文字大小和顏色
        Color colorSend = bSend ? Color.white : new Color(0.64f, 0.64f, 0.64f);
        Color colorGet = bGet ? Color.white : new Color(0.64f, 0.64f, 0.64f);
        Color colorRecord = bRecord ? Color.white : new Color(0.64f, 0.64f, 0.64f);

        // Both branches give 22, so the font size is the same whichever tab is selected.
        int sizeSend = bSend ? 22 : 22;
        int sizeGet = bGet ? 22 : 22;
        int sizeRecord = bRecord ? 22 : 22;

        m_goTabSend.GetComponentInChildren<Text>().color = colorSend;
        m_goTabGet.GetComponentInChildren<Text>().color = colorGet;
        m_goTabRecord.GetComponentInChildren<Text>().color = colorRecord;

        m_goTabSend.GetComponentInChildren<Text>().fontSize = sizeSend;
        m_goTabGet.GetComponentInChildren<Text>().fontSize = sizeGet;
        m_goTabRecord.GetComponentInChildren<Text>().fontSize = sizeRecord;

        // The tab whose flag is true moves to the last sibling so it draws above the other tabs.
        // When all flags are false, the sibling order is left unchanged.
        if (bSend == true)
            this.m_goTabSend.GetComponent<RectTransform>().SetAsLastSibling();
        else if (bGet == true)
            this.m_goTabGet.GetComponent<RectTransform>().SetAsLastSibling();
        else if (bRecord == true)
            this.m_goTabRecord.GetComponent<RectTransform>().SetAsLastSibling();
    }

    /// <summary>
    /// Message boxes use this as their OK callback. It resets the send group's inputs through Rest.
    /// </summary>
    private void ClickRefresh(object obj)
    {
        this.m_cpGroupSend.Rest();
    }
    
    /// <summary>
    ///打開銀行交易密碼介面
    /// </summary>
    /// <param name="obj"></param>
    private void OpenBankPasswordUI(object obj)
    {
        // If LoginConfig says a bank password already exists, the change-password window opens.
        // Otherwise the create-password window opens.
        if (LoginConfig.IsSetPassword == true)    //判斷是否有設定過密碼
        {
            UIManager.instance.ShowUI<ChangeBankPasswordUI>();
        }
        else
        {
            UIManager.instance.ShowUI<CreateBankPasswordUI>();
        }
    }

    /// <summary>
    /// Used as the close and skip callbacks of the password prompt in CloseSendRuleObj, so
    /// declining that prompt hides this window.
    /// </summary>
    private void CloseSendGiftUI(object obj)
    {
        this.hideUI();
    }

    private void TimeoutMessage()
    {
        // The NotifyCenter flag is cleared before the box is shown, so the timeout notice appears
        // once each time the flag is set.
        if (NotifyCenter.instance.SendGiftTimeout)
        {
            NotifyCenter.instance.SendGiftTimeout = false;
            string msg = StringTable_AMFConfig.instance.GetString(51009);
            MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
            messageBox.ShowLobbyWindow(msg, MessageBoxType.BOX_OK, null, null, null, null, true);
        }
    }

    #region UIBase

    /// <summary>
    /// Steps run in this order: timeout notice, subscribe, open the send tab, red dot, rules panel,
    /// Esc handler, Enter hotkey, text input flag. The rules panel is activated after the send tab
    /// opens, so it covers the tab each time the window opens.
    /// </summary>
    public override void showUI()
    {
        base.showUI();
        this.TimeoutMessage();
        this.AddEventListener();
        this.OpenGroup(null);
        this.EnableRedDotSG(NotifyCenter.instance.SendGiftMessage);
        this.OpenSendRuleObj();
        HotKeyManager.Escmanger.Add(hideUI);
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = this.m_cpGroupSend.Enter;
        HotKeyManager.TextInput = true;
    }

    /// <summary>
    /// The send tab always opens first through showUI, then the requested tab. For example, passing
    /// the BtnRecord object ends on the record tab, and passing null opens the send tab twice.
    /// </summary>
    public void showUI(object obj)
    {
        showUI();
        this.OpenGroup(obj);
    }


    /// <summary>
    /// Reverses showUI. Groups are hidden, listeners removed, and every Esc handler is cleared (not
    /// only this window's) along with the Enter binding. Events already queued stay in the static
    /// queue.
    /// </summary>
    public override void hideUI()
    {
        this.GroupOnOff(false, false, false);    //登出三個Group
        this.RemoveEventListener();
        HotKeyManager.Escmanger.Clear();
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
        // The close sound plays only when Escape was pressed this frame. Button closes already
        // play UI_Close through SetButtonSound, so it is not played twice.
        if( Input.GetKeyDown(KeyCode.Escape ) )
		{
			AudioManager.instance.EffectSound_Play( EffectSound.UI_Close, false, 0.0f, 0.8f );
		}
        HotKeyManager.TextInput = false;
        base.hideUI();
    }

    /// <summary>
    /// 更新資訊
    /// </summary>
    /// <param name="ft"></param>
	public override void Update(float ft)
	{
        // Each frame handles at most one queued server response. Several responses arriving
        // together are spread over that many frames.
        this.MessageDeQueue();
	}

    /// <summary>
    /// 外部透過RefreshUIInfo觸發的函式
    /// </summary>
    public void UpdateAllInfo()
    {
        // activeSelf is checked in the order send, get, record, and only the first active group is
        // refreshed. If none is active, for example after hideUI, nothing happens.
        if (this.m_goGroupSend.activeSelf)
        {
            this.m_cpGroupSend.Rest();
            this.m_cpGroupSend.UpdateInfo();
        }
        else if (this.m_goGroupGet.activeSelf)
        {
            this.m_cpGroupGet.updateNotifyConfirmListScroll();
        }
        else if (this.m_goGroupRecord.activeSelf)
        {
            this.m_cpGroupRecord.ClearRecordData();
            long time = this.m_cpGroupRecord.GetLastCompleteTime();
            this.m_cpGroupRecord.RequestRecordWithTime(time);
        }
    }

    /// <summary>
    /// LobbyUI呼叫
    /// </summary>
    /// <param name="enable"></param>
    public void EnableRedDotSG(bool enable)
    {
        // The count text is written even when enable is false, so it is already current the next
        // time the dot shows.
        this.m_goRedDotSG.SetActive(enable);
        this.m_goRedDotCount.text = User.instance.sendGiftData.NeedAnswer.ToString();
    }
    #endregion

    #region IEventHandle
    public override bool HandleEvent(GameEventArgs evt)
    {
        // The event is only queued here and is handled later in MessageDeQueue. Returning true
        // reports it as taken.
        m_QMsg.Enqueue(evt);
        return true;
    }

    /// <summary>
    /// 發生特定錯誤碼時,要重新讀取sendgift狀態
    /// </summary>
    private void ReloadSendGiftData()
    {
        // The main stage's m_bGiftNotifyRequest flag is set before UpdateSendGiftNotifyData is
        // called. UpdateAllInfo then redraws the active tab with whatever data is in place at that
        // moment.
        MainStage mainStage = StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage;
        mainStage.m_bGiftNotifyRequest = true;
        mainStage.UpdateSendGiftNotifyData();
        this.UpdateAllInfo();
    }

    private void MessageDeQueue()
    {
        // The count is checked first so an empty queue does nothing. Each case below reads
        // evt.data with an 'as' cast to the response type it expects.
        if(m_QMsg.Count != 0)
        {
            GameEventArgs evt = null;
            m_QMsg.TryDequeue(out evt);


            switch ((MessageTypeID)evt.messageId)
            {
                case MessageTypeID.S_GIFT_FIRST_SEND_RESPONSE:
                    {
                        SendGiftResponse data = evt.data as SendGiftResponse;
                        // The specific codes (password not set, nickname error, 202022) are tested
                        // before the general success check, so those codes never reach
                        // CheckReturnSucess.
                        if (data.errorCode == (int)MessageErrorCode.PASSWORD_CREATE_NOT_YET)//20044    还没设置过密码
                        {
                            string stringMsg = StringTable_AMFConfig.instance.GetString(11207);
                            MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                            messageBox.ShowLobbyWindow(stringMsg, MessageBoxType.BOX_OK, this.OpenBankPasswordUI);
                        }
                        else if (data.errorCode == (int)MessageErrorCode.SEND_GIFT_NICKNAME_ERROR)//20017 昵称错误 关闭，刷新redDot
                        {
                            this.ReloadSendGiftData();
                        }
                        else if (data.errorCode == 202022)
                        {
                            // For code 202022 the message box resets the send group on OK, and the
                            // active tab is also refreshed right away.
                            string stringMsg = StringTable_AMFConfig.instance.GetString(1312025);
                            MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                            messageBox.ShowLobbyWindow(stringMsg, MessageBoxType.BOX_OK, this.ClickRefresh);
                            this.UpdateAllInfo();
                        }
                        else if (MessageErrorCodeManager.instance.CheckReturnSucess(data.errorCode.ToString(), MessageBoxPos.Msg))
                        {
                            (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdateSendGiftNotifyData();
                            string msg = StringTable_AMFConfig.instance.GetString(51008);
                            MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                            messageBox.ShowLobbyWindow(msg, MessageBoxType.BOX_OK, this.ClickRefresh);
                        }
                    }
                    break;
                case MessageTypeID.S_GIFT_SECOND_ACCEPT_RESPONSE:
                    {
                        SendGiftResponse data = evt.data as SendGiftResponse;
                        // The success text depends on data.answer: one string when the gift was
                        // accepted and another when it was declined.
                        if (MessageErrorCodeManager.instance.CheckReturnSucess(data.errorCode.ToString(), MessageBoxPos.Msg))
                        {
                            string msg = string.Empty;
                            (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdateSendGiftNotifyData();

                            // 收禮
                            if (data.answer)
                            {
                                msg = StringTable_AMFConfig.instance.GetString(51035);
                            }
                            else
                            {
                                msg = StringTable_AMFConfig.instance.GetString(51050);
                            }
                            MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                            messageBox.ShowLobbyWindow(msg, MessageBoxType.BOX_OK, this.ClickRefresh);
                        }

                        // 收禮時間過 刪除整理
                        if (data.errorCode == (int)MessageErrorCode.SEND_GIFT_OVER_TIME || data.errorCode == (int)MessageErrorCode.SEND_GIFT_THIS_STAGE_ERROR
                            || data.errorCode == (int)MessageErrorCode.SEND_GIFT_TAKEN_ERROR)
                        {
                            // Only SEND_GIFT_THIS_STAGE_ERROR also asks MainStage to update
                            // timed-out gifts before the reload.
                            if (data.errorCode == (int)MessageErrorCode.SEND_GIFT_THIS_STAGE_ERROR)
                            {
                                (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).Request_Update_Timeout_SendGift();
                            }
                            string msg = StringTable_AMFConfig.instance.GetString(1312023);
                            MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                            messageBox.ShowLobbyWindow(msg, MessageBoxType.BOX_OK, this.ClickRefresh);
                            this.ReloadSendGiftData();
                        }
                    }
                    break;
                case MessageTypeID.S_GIFT_FINIAL_GIVE_RESPONSE:
                    {
                        SendGiftResponse data = evt.data as SendGiftResponse;
                        // The raw error code is cast to MessageErrorCode so each known code gets
                        // its own branch, and unlisted codes fall to default.
                        switch ((MessageErrorCode)data.errorCode)
                        {
                            // 給禮成功
                            case MessageErrorCode.SUCCESS:
                                {
                                    string msg = string.Empty;
                                    (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdateSendGiftNotifyData();
                                    // 給禮成功
                                    if (data.answer)
                                    {
                                        msg = StringTable_AMFConfig.instance.GetString(51036);
                                    }
                                    else
                                    {
                                        msg = StringTable_AMFConfig.instance.GetString(51042);
                                    }
                                    MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                                    messageBox.ShowLobbyWindow(msg, MessageBoxType.BOX_OK, this.ClickRefresh);
                                }
                                break;
                            // 密碼未設定
                            case MessageErrorCode.PASSWORD_CREATE_NOT_YET:
                                {
                                    // The prompt opens only when the local flag also says no
                                    // password is set. If the flag is set, this code shows
                                    // nothing.
                                    if (!LoginConfig.IsSetPassword)
                                    {
                                        MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                                        string stringMsg = StringTable_AMFConfig.instance.GetString(1900029);
                                        messageBox.ShowLobbyWindow(stringMsg, MessageBoxType.BOX_OK, this.OpenBankPasswordUI);
                                    }
                                }
                                break;
                            // 密碼錯誤
                            case MessageErrorCode.PASSWORD_ERROR:
                                {
                                    MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                                    string stringMsg = StringTable_AMFConfig.instance.GetString(11206);
                                    messageBox.ShowLobbyWindow(stringMsg, MessageBoxType.BOX_OK);
                                }
                                break;
                            // 密碼冷卻
                            case MessageErrorCode.PASSWORD_ERROR_DISABLE_TIME:
                                {
                                    string str = StringTable_AMFConfig.instance.GetString(11217);
                                    // A positive disableTime adds the remaining lock time on a new
                                    // line under the message. Zero or a negative value shows the
                                    // message alone.
                                    if (data.disableTime > 0)
                                        str = str + "\n" + TimerManager.instance.TransStringTimeTotal(data.disableTime);

                                    MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                                    messageBox.ShowLobbyWindow(str, MessageBoxType.BOX_OK);
                                }
                                break;
                            // 送禮過時
                            case MessageErrorCode.SEND_GIFT_THIS_STAGE_ERROR:
                            // Both codes share one branch: an expired-order notice, then a reload
                            // of the gift data.
                            case MessageErrorCode.SEND_GIFT_OVER_TIME:
                                {
                                    string msg = StringTable_AMFConfig.instance.GetString(1312023);
                                    MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                                    messageBox.ShowLobbyWindow(msg, MessageBoxType.BOX_OK, this.ClickRefresh);
                                    this.ReloadSendGiftData();
                                }
                                break;
                            //默认情况
                            default:
                                {
                                    // The return value is ignored, so nothing more happens here
                                    // for other codes.
                                    MessageErrorCodeManager.instance.CheckReturnSucess(data.errorCode.ToString(), MessageBoxPos.Msg);
                                }
                                break;
                        }
                    }
                    break;
                case MessageTypeID.S_GIFT_FIRST_CANCEL_RESPONSE: // 退禮
                    {
                        SendGiftResponse data = evt.data as SendGiftResponse;

                        // The timeout codes are tested before the general success check, so they
                        // get the expired-order notice instead of the generic handling.
                        if (data.errorCode == (int)MessageErrorCode.SEND_GIFT_OVER_TIME ||
                            data.errorCode == (int)MessageErrorCode.SEND_GIFT_THIS_STAGE_ERROR)
                        {
                            if (data.errorCode == (int)MessageErrorCode.SEND_GIFT_THIS_STAGE_ERROR)
                            {
                                (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).Request_Update_Timeout_SendGift();
                            }
                            string msg = StringTable_AMFConfig.instance.GetString(1312023);
                            MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                            messageBox.ShowLobbyWindow(msg, MessageBoxType.BOX_OK, this.ClickRefresh);
                            this.ReloadSendGiftData();
                        }
                        else if (MessageErrorCodeManager.instance.CheckReturnSucess(data.errorCode.ToString(), MessageBoxPos.Msg))
                        {
                            string msg = string.Empty;
                            (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdateSendGiftNotifyData();

                            // 退禮
                            msg = StringTable_AMFConfig.instance.GetString(51042);

                            MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                            messageBox.ShowLobbyWindow(msg, MessageBoxType.BOX_OK, this.ClickRefresh);
                        }
                    }
                    break;
                case MessageTypeID.S_GIFT_FINAL_TAKEN_RESPONSE: // 第三階收禮 (送禮者收回網路中斷的禮物訂單)
                    {
                        SendGiftResponse data = evt.data as SendGiftResponse;

                        if (MessageErrorCodeManager.instance.CheckReturnSucess(data.errorCode.ToString(), MessageBoxPos.Msg))
                        {
                            string msg = string.Empty;
                            (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdateSendGiftNotifyData();

                            // 收禮
                            if (data.answer)
                            {
                                msg = StringTable_AMFConfig.instance.GetString(51035);
                            }

                            MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                            messageBox.ShowLobbyWindow(msg, MessageBoxType.BOX_OK, this.ClickRefresh);
                        }

                        // 收禮時間過 刪除整理
                        if (data.errorCode == (int)MessageErrorCode.SEND_GIFT_OVER_TIME)
                        {
                            this.ReloadSendGiftData();
                        }
                    }
                    break;
                case MessageTypeID.S_GIFT_GET_RECORD_DETAIL_RESPONSE:
                    {
                        // On success the full record list is stored in
                        // User.instance.sendGiftData.DetailList, but the text is built only from
                        // recordData[0].
                        SendGiftAllNotifyResponse data = evt.data as SendGiftAllNotifyResponse;
                        if (MessageErrorCodeManager.instance.CheckReturnSucess(data.errorCode.ToString(), MessageBoxPos.Msg))
                        {
                            User.instance.sendGiftData.DetailList = data.recordData;
                            string showContent = string.Empty;                 //要顯示的訂單內容
                            string showContentSendName = string.Empty;         //要顯示的訂單內容
                            string showContentTargetName = string.Empty;       //要顯示的訂單內容
                            NotifyData item = data.recordData[0];
                            // All four timestamps are converted with LoginConfig.localTimeZone.
                            // The stage loop below formats only the ones its stages refer to.
                            DateTime createTime = TimerManager.instance.transDateTime(item.createTime, LoginConfig.localTimeZone);
                            DateTime answerTime = TimerManager.instance.transDateTime(item.answerTime, LoginConfig.localTimeZone);
                            DateTime completeTime = TimerManager.instance.transDateTime(item.completeTime, LoginConfig.localTimeZone);
                            DateTime sendBackTime = TimerManager.instance.transDateTime(item.sendBackTime, LoginConfig.localTimeZone);

                            List<int> stageList = item.stageList;   // 组合不同送礼状态

                            string orderIDContent = StringTable_AMFConfig.instance.GetString(1312001);              // 订单号
                            string sendNameContent = StringTable_AMFConfig.instance.GetString(1312002);             // 赠送者
                            string targetNameContent = StringTable_AMFConfig.instance.GetString(1312003);           // 接收者
                            string goldContent = StringTable_AMFConfig.instance.GetString(1312004);                 // 金币
                            string itemContent = StringTable_AMFConfig.instance.GetString(1312005);                 // 道具
                            string chargeContent = StringTable_AMFConfig.instance.GetString(1312006);               // 手续费
                            string createTimeContent = StringTable_AMFConfig.instance.GetString(1312007);
                            string answerTimeContent = StringTable_AMFConfig.instance.GetString(1312009);
                            string completeTimeContent = StringTable_AMFConfig.instance.GetString(1312010);
                            string sendBackTimeContent = StringTable_AMFConfig.instance.GetString(1312008);
                            string sendBackSatusSuccess = StringTable_AMFConfig.instance.GetString(1312012);
                            string sendBackSatusFail = StringTable_AMFConfig.instance.GetString(1312013);
                            string timeoutFail = StringTable_AMFConfig.instance.GetString(1312014);
                            string sendBackSatusByGM = StringTable_AMFConfig.instance.GetString(1312015);           // 管理員收回返還失敗時間
                            string sendBackSatusByCancel = StringTable_AMFConfig.instance.GetString(1312016);           // 删除订单退还回时间

                            //组合
                            showContent = showContent + string.Format(orderIDContent, item.orderNumber) + "\n\n\n";
                            // Sender and receiver names are trimmed to 14 through
                            // NickNameDefaultFormat and built apart from the body, so ContextSet
                            // gets them as separate strings.
                            showContentSendName += string.Format(sendNameContent, User.NickNameDefaultFormat(item.senderName, 14));
                            showContentTargetName += string.Format(targetNameContent, User.NickNameDefaultFormat(item.targerName, 14));
                            showContent = showContent + string.Format(goldContent, item.goldCoin) + "\n";
                            // Items are appended straight onto the item template string, with ", "
                            // before every item except the first. For example, items A x1 and B x2
                            // produce the template text followed by "A*1, B*2".
                            bool isFirst = true;
                            if (item.items != null && item.items.Count > 0)
                            {
                                foreach (var elem in item.items)
                                {
                                    if (isFirst)
                                    {
                                        isFirst = false;
                                    }
                                    else
                                    {
                                        itemContent += ", ";
                                    }
                                    //从Itembox找到道具名称
                                    string itemName = string.Empty;
                                    // If the item id is not in ItemBoxController, itemName stays
                                    // empty and only "*count" is appended for that entry.
                                    ItemData targetItem = ItemBoxController.Instance.GetItem(elem.Value.getItemId());
                                    if (targetItem != null)
                                    {
                                        if (elem.Value.getDynamicValues() != null && elem.Value.getDynamicValues().Count > 0)
                                        {
                                            // The first dynamic value is converted to int and
                                            // formatted "N0" (group separators, no decimals, e.g.
                                            // 12000 becomes "12,000" in an en-US culture), then
                                            // placed into the item name template.
                                            string count = Convert.ToInt32(elem.Value.getDynamicValues()[0]).ToString("N0");
                                            itemName = string.Format(targetItem.getItemName(), count);
                                        }
                                        else
                                        {
                                            itemName = ItemBoxController.Instance.GetItem(elem.Value.getItemId()).getItemName();
                                        }

                                        string targetLevel = string.Empty;
                                        // For items with a useGame value, refine levels 1 to 5
                                        // pick a prefix string and any other level gives an empty
                                        // prefix. The name is then rebuilt from getItemName, so a
                                        // count formatted above is not kept for these items.
                                        if (!string.IsNullOrEmpty(targetItem.useGame))
                                        {
                                            switch (elem.Value.getRefineLevel())
                                            {
                                                case 1:
                                                    targetLevel = StringTable_AMFConfig.instance.GetString(8000191);
                                                    break;

                                                case 2:
                                                    targetLevel = StringTable_AMFConfig.instance.GetString(8000192);
                                                    break;

                                                case 3:
                                                    targetLevel = StringTable_AMFConfig.instance.GetString(8000193);
                                                    break;

                                                case 4:
                                                    targetLevel = StringTable_AMFConfig.instance.GetString(8000194);
                                                    break;

                                                case 5:
                                                    targetLevel = StringTable_AMFConfig.instance.GetString(8000195);
                                                    break;
                                            }

                                            itemName = string.Format("{0}{1}", targetLevel, ItemBoxController.Instance.GetItem(elem.Value.getItemId()).getItemName());
                                        }
                                    }

                                    // Each entry ends up as name*count, for example "Sword*3".
                                    itemContent = itemContent + itemName + "*" + elem.Value.getCount().ToString();
                                }
                            }
                            else
                                itemContent += StringTable_AMFConfig.instance.GetString(60200183);

                            showContent = showContent + itemContent + "\n";
                            showContent = showContent + string.Format(chargeContent, item.charge) + "\n";

                            //時間
                            for (int i = 0; i < stageList.Count; i++)
                            {
                                switch (stageList[i])
                                {
                                    case 1:
                                        {
                                            showContent += string.Format(answerTimeContent, createTime.ToString("yyyy/MM/dd HH:mm")) + "\n";
                                        }
                                        break;

                                    case 2:
                                        {
                                            showContent += string.Format(sendBackSatusSuccess, answerTime.ToString("yyyy/MM/dd HH:mm")) + "\n";
                                        }
                                        break;

                                    case 3:
                                        {
                                            //接收成功
                                            if (item.isSuccess == true)
                                            {
                                                showContent += string.Format(sendBackSatusFail, completeTime.ToString("yyyy/MM/dd HH:mm"));
                                            }
                                            else
                                            {
                                                showContent += string.Format(timeoutFail, completeTime.ToString("yyyy/MM/dd HH:mm")) + "\n";
                                            }
                                        }
                                        break;

                                    case 5:
                                        {
                                            // Stages 5, 6, 8, 10 and 11 add no line break, so a
                                            // following stage continues on the same line.
                                            showContent += string.Format(createTimeContent, answerTime.ToString("yyyy/MM/dd HH:mm"));
                                        }
                                        break;

                                    case 6:
                                        {
                                            showContent += string.Format(completeTimeContent, answerTime.ToString("yyyy/MM/dd HH:mm"));
                                        }
                                        break;

                                    case 8:
                                        {
                                            showContent += string.Format(sendBackTimeContent, sendBackTime.ToString("yyyy/MM/dd HH:mm"));
                                        }
                                        break;

                                    case 10:
                                        {
                                            showContent += string.Format(sendBackSatusByGM, sendBackTime.ToString("yyyy/MM/dd HH:mm"));
                                        }
                                        break;

                                    case 11:
                                        {
                                            showContent += string.Format(sendBackSatusByCancel, sendBackTime.ToString("yyyy/MM/dd HH:mm"));
                                        }
                                        break;

                                }
                            }

                            //讓SGRecordGroup來做顯示
                            this.m_cpGroupRecord.ContextSet(showContent, showContentSendName, showContentTargetName);
                        }
                    }
                    break;
                case MessageTypeID.S_GIFT_GET_REJECTED_ORDER_RESPONSE: // 受礼者退退回
                    {
                        SendGiftResponse data = evt.data as SendGiftResponse;
                        if (MessageErrorCodeManager.instance.CheckReturnSucess(data.errorCode.ToString(), MessageBoxPos.Msg))
                        {
                            string msg = string.Empty;
                            (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdateSendGiftNotifyData();

                            // 收禮
                            if (!data.answer)
                                msg = StringTable_AMFConfig.instance.GetString(51035);

                            MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                            messageBox.ShowLobbyWindow(msg, MessageBoxType.BOX_OK, this.ClickRefresh);
                        }
                    }
                    break;

                case MessageTypeID.S_GIFT_GET_TIME_OUT_ORDER_RESPONSE: // 超时时赠送者收回
                    {
                        SendGiftResponse data = evt.data as SendGiftResponse;
                        if (MessageErrorCodeManager.instance.CheckReturnSucess(data.errorCode.ToString(), MessageBoxPos.Msg))
                        {
                            string msg = string.Empty;
                            (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdateSendGiftNotifyData();

                            // 收禮
                            if (data.answer)
                                msg = StringTable_AMFConfig.instance.GetString(51035);

                            MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                            messageBox.ShowLobbyWindow(msg, MessageBoxType.BOX_OK, this.ClickRefresh);
                        }
                    }
                    break;

                case MessageTypeID.S_GIFT_GET_GMTOOL_RETURN_ORDER_RESPONSE: // GM工具收回
                    {
                        SendGiftResponse data = evt.data as SendGiftResponse;
                        if (MessageErrorCodeManager.instance.CheckReturnSucess(data.errorCode.ToString(), MessageBoxPos.Msg))
                        {
                            string msg = string.Empty;
                            (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).UpdateSendGiftNotifyData();

                            // 收禮
                            if (data.answer)
                                msg = StringTable_AMFConfig.instance.GetString(51035);

                            MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                            messageBox.ShowLobbyWindow(msg, MessageBoxType.BOX_OK, this.ClickRefresh);
                        }
                    }
                    break;

                default:
                    // Any subscribed ID with no case above ends here and is only logged with its
                    // numeric ID.
                    Debuger.Log("MessageDeQueue(): there are no correct message type id[" + evt.messageId + "]");
                    break;
            }
        }
    }

    #endregion

    /// <summary>
    /// 開啟贈禮條件
    /// </summary>
    private void OpenSendRuleObj()
    {
        // All three limits are read as strings from CommonSettingsTool. The level and fee strings
        // go into the template unchanged.
        string levelLimit=InstanceMaker<CommonSettingsTool>.Instance.GetSettingValue(CommonSettingsType.SEND_GIFT_LEVEL);
        string moneyLimit=InstanceMaker<CommonSettingsTool>.Instance.GetSettingValue(CommonSettingsType.SEND_GIFT_MONEY);

        //要將int在更改成32位字串
        string convertMoneyLimit=Convert.ToInt32(moneyLimit).ToString("N0");

        string moneyUsageRate=InstanceMaker<CommonSettingsTool>.Instance.GetSettingValue(CommonSettingsType.SEND_GIFT_FEE);


        string conent=StringTable_AMFConfig.instance.GetString(6010401);
        // The template expects {0} level, {1} formatted money and {2} fee, in that order.
        string formatContent=string.Format(conent, levelLimit,convertMoneyLimit,moneyUsageRate);

        this.m_SendRuleText.text=formatContent;
        this.m_SendRule.SetActive(true);
    }

    /// <summary>
    /// 關閉贈禮條件並跳轉提是要不要設定前往密碼設定畫面
    /// </summary>
    /// <param name="obj"></param>
    private void CloseSendRuleObj(object obj)
    {
        // The panel always hides first. The follow-up prompt appears only when no bank password is
        // set, and its yes button opens the password window while the other callbacks close this
        // window.
        this.m_SendRule.SetActive(false);
        if (!LoginConfig.IsSetPassword)    //判斷是否有設定過密碼
        {
            MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
            string stringMsg = StringTable_AMFConfig.instance.GetString(1204008);
            messageBox.ShowSystemWindow(stringMsg, MessageBoxType.BOX_YES_SKIP, null, this.OpenBankPasswordUI, this.CloseSendGiftUI, null, false, this.CloseSendGiftUI, true, 7, 548, true);
        }
    }
}
