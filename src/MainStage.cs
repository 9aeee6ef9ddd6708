/*
 * Runs the lobby stage: on entry it sends a fixed chain of server requests that fill the shared
 * User singleton, then builds the lobby UI and offers to return the player to a kept seat. The
 * chain is driven by an index. initGameData sends the request at m_iDataInitCount, each reply
 * handler bumps that counter on success, and the reply wrapper calls initGameData again. A failed
 * step is therefore sent again, and a finished list opens the lobby. Once the lobby is up,
 * AddEventListener registers broadcast handlers for gifts, items, attributes, bulletins and
 * lottery notices. Balance updates that arrive during a game round go to that game's UI or wait in
 * static lockAttrList until the round's score step applies them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using VersionCheck;

public class MainStage : BasicStage {
    #region Parameter

    /// <summary>
    /// Root folder of the timeout debug logs; setDebugLog later turns it into the path of this
    /// session's own subfolder.
    /// </summary>
    private string logfiledir = "";
    /// <summary>
    /// Set by OnServerWaitClose from the shutdown countdown broadcast and exposed through
    /// IsSingleMaintain; SingleMaintainCountdownTime below is stored from the same broadcast.
    /// </summary>
    private bool singleMaintain = false;
    private long SingleMaintainCountdownTime = 0;
    /// <summary>
    /// Retries spent since the last init reply; receiveInitGameData resets it to 0 and
    /// timeoutInitGameData counts it up to m_ReSendMax.
    /// </summary>
    private int m_ReSendTimes;
    /// <summary>
    /// With 1, a step that times out is sent once more; a second timeout with no reply in between
    /// shows the disconnect box that leads back to login.
    /// </summary>
    private int m_ReSendMax = 1;
    /// <summary>
    /// Index of the next init step to send; each successful reply handler increments it, and init
    /// and suspend reset it to 0.
    /// </summary>
    private int m_iDataInitCount = 0;
    /// <summary>
    /// Set when UpdateSendGiftNotifyData sends a gift timeout check, so that the check's reply also
    /// fetches the full notify list through UpdateSendGiftNotifyData2.
    /// </summary>
    public bool m_bGiftNotifyRequest = false;
    public bool IsRecoonectIntoGame = false;
    /// <summary>
    /// True when the offline keep-data reply holds a seat in CONTINUE or KEEP state; ResumeGame
    /// reads it and clears it.
    /// </summary>
    private bool m_bKeepSeatReurn = false;
    /// <summary>
    /// The list holds the init steps in send order; the dictionary maps each step's position to its
    /// action, and initGameData looks steps up by that position.
    /// </summary>
    private List<Action> initRequestList = new List<Action>();
    private Dictionary<int, Action> initRequestDic = new Dictionary<int, Action>();
    

    /// <summary>
    /// Whether a rank activity is running; set by the init rank check and by the rank start
    /// broadcast, and used to show the old lobby layout's activity button.
    /// </summary>
    public static bool m_RANK_IS_ACTIVITY = false;
    /// <summary>
    /// The kept seat taken from the offline keep-data reply; ResumeGame and ReconnectIntoGame both
    /// work from it.
    /// </summary>
    private SimpleKeepData m_dataKeepSeat;
    public bool IsSingleMaintain {
        get { return singleMaintain; }
    }
    public long getSingleMaintainCountdownTime {
        get { return SingleMaintainCountdownTime; }
    }

    public SimpleKeepData getDataKeepSeat() {
        return m_dataKeepSeat;
    }
    /// <summary>
    /// Returns null, instead of creating the lobby UI, when it is not loaded, so handlers that run
    /// after the lobby closes get null here.
    /// </summary>
    private MainStageUI m_MainStageUI {
        get {
            if (UIManager.instance.IsUIExist<MainStageUI>())
                return UIManager.instance.GetUI<MainStageUI>();
            else
                return null;
        }
    }
    /// <summary>
    /// When true at the end of initGameUI, the message box another flow opened stays up and the
    /// flag is reset instead.
    /// </summary>
    public bool m_msgBoxIsUsing = false;
    /// <summary>
    /// Offline spin result stored during init by OnOfflineSpinResult.
    /// </summary>
    public static SOfflineSpinResultGetResult OfflineSpinResultTemp;



    public static SlotMenu scoreController = null;
    /// <summary>
    /// lockScore and lockAttrList hold a balance update kept back during a game round; the
    /// coroutine UpdatePlayerAttribute() waits for the list, and ResetGameScore clears both.
    /// </summary>
    public static bool lockScore = false;
    private static List<UpdateAttribute> lockAttrList = null;

    private enum PlayGameName {
        SGJS, HALLOWEEN, KOWC, FRUIT, ZCJB, LNSN, YZWZ,MAGIC
    };
    public static int m_GameBet = -1;
    /// <summary>
    /// Game name of the last give-up request, set in ClickNoGiveUpKeepData; it picks the wording of
    /// the give-up result box.
    /// </summary>
    private string GiveUpGameName = string.Empty;
    #endregion

    #region BasicMethod
    public MainStage()
        : base() {
    }

    public override void getPreloadResources(List<string> resourceList) {
      }

    /// <summary>
    /// The order matters: DataInit and the step counter are reset before setInitGameDataRequest
    /// starts the chain at step 0, so the first reply is counted from the first step.
    /// </summary>
    public override void init(ChangeStageParamater param) {
        // 主動要求通知系統(推播)狀態
        NotifyCenter.Send_PushNotify_GetNotifySwitch();

        AudioManager.instance.AMB_NeedAction = true;
        AudioManager.instance.AMB_Change(AMB.Casino_01);
        // 關閉連線提示
        UIManager.instance.HideUI<MessageBoxUI>();

        User.instance.DataInit = false;
        m_iDataInitCount = 0;

        // debug用
        setDebugLog();

        setInitGameDataRequest();
        return;
    }

    /// <summary>
    /// Keeps this session's timeout logs in a fresh timestamped folder and removes leftovers in the
    /// root folder from other days.
    /// </summary>
    private void setDebugLog() {
       
        logfiledir = Application.persistentDataPath + "/TimeoutDebug";
        if (System.IO.Directory.Exists(logfiledir)) {
            string[] dirList = System.IO.Directory.GetDirectories(logfiledir);
            foreach (string str in dirList) {
                // Only the day of the month is compared, so a folder created on the same day
                // number in an earlier month is kept.
                if (DateTime.Now.Day != System.IO.Directory.GetCreationTime(str).Day) {
                    delectDir(str);
                }
            }
            // Then loose files in the root itself are removed; subfolders created today stay.
            delectDirFiles(logfiledir); 

        }
        // Each session gets its own subfolder, named from the current local time down to the
        // second.
        logfiledir = logfiledir + "/" + DateTime.Now.ToString("yyyy年MM月dd日HH時mm分ss秒");
        // A folder with that exact name is emptied and removed before the path is handed to
        // DebugLog.
        delectDir(logfiledir);
        DebugLog.Instance.SetRollBackDuplicate(logfiledir);
         
    }
    /// <summary>
    /// Deletes the folder's top-level files and then the folder itself; Directory.Delete without
    /// the recursive flag throws if subfolders remain.
    /// </summary>
    void delectDir(string value) {
        if (System.IO.Directory.Exists(value)) {
            delectDirFiles(value);
            System.IO.Directory.Delete(value);
        }
    }
    /// <summary>
    /// Deletes only the files directly inside the folder, not files in its subfolders.
    /// </summary>
    void delectDirFiles(string value) {
        string[] fileList = System.IO.Directory.GetFiles(value);
        foreach (string str in fileList) {
            System.IO.File.Delete(str);
        }
    }
    /// <summary>
    /// Resets the init state so that the next entry into the stage runs the whole request chain
    /// again from step 0.
    /// </summary>
    public override void suspend() {
        m_iDataInitCount = 0;
        User.instance.DataInit = false;
    
    }

    public override void resume() { }

    /// <summary>
    /// Forwards each frame's delta time to NotifyCenter; the stage has no other per-frame work.
    /// </summary>
    public override void update(float deltaTime) {
        NotifyCenter.instance.Update(deltaTime);
    }
    #endregion

    #region DataInit
    /// <summary>
    /// Steps run one at a time in this order. A new step must be appended here, and its reply
    /// handler must increment m_iDataInitCount on success; otherwise the chain keeps sending the
    /// same step.
    /// </summary>
    private void setInitGameDataRequest() {
        initRequestList = new List<Action>() {
            new Action(RequestGameList),
            new Action(Request_Get_Items_List),
            new Action(Request_Update_Timeout_SendGift),
            new Action(Request_Notify_SendGift),
            new Action(Request_Offline_Keepdata),
            new Action(RequestGetAccountItemList),
            new Action(RequestGetRANK_CHECK_HAS_ACTIVITY),
            new Action(Request_OFFLINE_SPIN_RESULT),
            new Action(Request_C_PURCHASE_DATA_LIST_REQUEST),
        };

        // Keys are the positions 0 to 8 found by IndexOf. Each action wraps a different method, so
        // the keys are unique. Listing the same method twice would give both entries the first
        // index, and ToDictionary would throw on the repeated key.
        initRequestDic = initRequestList.ToDictionary(data => initRequestList.IndexOf(data));
        initGameData();
    }

    /// <summary>
    /// Sends step value or finishes the chain. For example, with nine steps, value 3 sets the bar
    /// to 3/9, about 0.33, shows the label (4/9) and calls the fourth request. Value 9 is past the
    /// last index, so the bar fills and initGameUI builds the lobby.
    /// </summary>
    private void initGameData(int value = 0) {

        LoadingUI ui_loading = UIManager.instance.GetUI<LoadingUI>(true);
        if (value >= initRequestDic.Count) {
            ui_loading.HandleProgress(1f);
            initGameUI();
        } else {
            int index = value + 1;
            float progress = (float)value / (float)initRequestList.Count;
            // The two placeholders take the 1-based step number and the total step count.
            string msg = StringTable_AMFConfig.instance.GetString(8000245) + "({0}/{1})";
            string children = string.Format(msg, index, initRequestList.Count);
            ui_loading.Loadingtips(children);
            ui_loading.HandleProgress(progress);
            Action action = initRequestDic[value];
            if (action != null) {
                action();
            }
        }
    }

    /// <summary>
    /// Runs once after the last init step: it sets up the common settings, turns the heartbeat flag
    /// off, hides loading, marks data as ready and clears the reconnect flag before opening the
    /// lobby UIs.
    /// </summary>
    private void initGameUI() {
        // 初始化遊戲參數介面
        InstanceMaker<CommonSettingsTool>.Instance.Init();

        GameMain.instance.setHeartBeat(false);

        // 隱藏loading畫面
        UIManager.instance.HideUI<LoadingUI>();

        User.instance.DataInit = true;
        MessageHandler.instance.IsReconnect = false;
        // The two layouts open their UIs in opposite orders. The old one opens MainStageUI and
        // then the marquee at y 260; the new one opens the marquee first and then MainStageUI,
        // placing the marquee at y 262. Both end in the same chain of deposit ads, daily tasks,
        // listeners and resume.
        if (!MainStageUI.isNewUIUX) {
            UIManager.instance.AsyShowUI<MainStageUI>((ui_mainstage) => {
                //目前新的大廳方式已經把active按鈕拿掉了不用動態顯示
                if (!MainStageUI.isNewUIUX) {
                    m_MainStageUI.m_MainstageItemControl.setIsOpen = m_RANK_IS_ACTIVITY;
                }
                UIManager.instance.AsyShowUI<MarqueeUI>((ui_marquee) => {
                    ui_marquee.UIGameObject.transform.localPosition = new Vector3(0, 260f, 0);
                    Debuger.LogWarning(@"舊版聊天室禁用");
                    var mainStage = ui_mainstage as MainStageUI;
                    mainStage.OpenActiveDepositAdsUI(() => {
                        mainStage.initDailyTasksUI(() => {
                            // m_msgBoxIsUsing acts once: when it is set, the open box is kept and
                            // the flag is cleared for next time.
                            if (!m_msgBoxIsUsing)
                                UIManager.instance.GetUI<MessageBoxUI>(true).hideUI();
                            else {
                                m_msgBoxIsUsing = false;
                            }
                            // Listeners are added only after the lobby, deposit ads and daily
                            // tasks UIs are open; ResumeGame then either offers the kept seat or
                            // runs the daily reward check.
                            AddEventListener();
                            ResumeGame(m_bKeepSeatReurn);
                        });
                    });
                },true);
            },true);
        } else {
            UIManager.instance.AsyShowUI<MarqueeUI>((ui_marquee) => {
                UIManager.instance.AsyShowUI<MainStageUI>((ui_mainstage) => {
                    //目前新的大廳方式已經把active按鈕拿掉了不用動態顯示
                    if (!MainStageUI.isNewUIUX) {
                        m_MainStageUI.m_MainstageItemControl.setIsOpen = m_RANK_IS_ACTIVITY;
                    }
                    ui_marquee.UIGameObject.transform.localPosition = new Vector3(0, 262f, 0);
                    Debuger.LogWarning(@"舊版聊天室禁用");
                    var mainStage = ui_mainstage as MainStageUI;
                    mainStage.OpenActiveDepositAdsUI(() => {
                        mainStage.initDailyTasksUI(() => {
                            if (!m_msgBoxIsUsing)
                                UIManager.instance.GetUI<MessageBoxUI>(true).hideUI();
                            else {
                                m_msgBoxIsUsing = false;
                            }
                            AddEventListener();
                            ResumeGame(m_bKeepSeatReurn);
                        });
                    });
                }, true);
            }, true);
        }
    }

    /// <summary>
    /// Wraps a reply handler for the init chain. It resets the retry count, runs the handler, then
    /// calls initGameData with the current counter. A handler that succeeded has bumped the
    /// counter, so the next step goes out; one that returned early left it unchanged, so the same
    /// step is sent again.
    /// </summary>
    private VoidDelegate receiveInitGameData(Action<object> callback) {
        return (object obj) => {
            // 回復重送
            m_ReSendTimes = 0;

            if (callback != null) callback(obj);

            initGameData(m_iDataInitCount);
        };
    }

    /// <summary>
    /// Timeout wrapper. On the first timeout since the last reply it counts a retry and sends the
    /// same step again. Beyond m_ReSendMax it shows the disconnect box, where both the button and
    /// closing the box go back to login.
    /// </summary>
    private VoidDelegate timeoutInitGameData(Action<object> callback) {
        return (object obj) => {
            if (m_ReSendTimes < m_ReSendMax) {
                m_ReSendTimes++;

                if (callback != null) callback(obj);

                initGameData(m_iDataInitCount);
            } else {
                //顯示斷線訊息
                string _errorMessage = StringTable_AMFConfig.instance.GetString(8000010);
                MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>(true);
                msgBox.ShowSystemWindow(_errorMessage, MessageBoxType.BOX_OK,
                     new MessageBoxUI.VoidDelegate(MessageHandler.instance.ClickBackToLogin), null,
                     null, null, false, new MessageBoxUI.VoidDelegate(MessageHandler.instance.ClickBackToLogin),
                     true, 7f, 548, true);
            }
        };
    }

    /// <summary>
    /// Step 0; it also resets the loading tip and bar to the start, ahead of the progress set by
    /// initGameData.
    /// </summary>
    private void RequestGameList() {
        UIManager.instance.GetUI<LoadingUI>(true).Loadingtips(StringTable_AMFConfig.instance.GetString(8000245));
        UIManager.instance.GetUI<LoadingUI>(true).HandleProgress(0f);
        MessageHandler.instance.send(MessageTypeID.C_LOBBY_HALLTYPELIST_REQUEST, MessageTypeID.S_LOBBY_HALLTYPELIST_RESPONSE, null, receiveInitGameData(Receive_S_LOBBY_HALLTYPELIST_RESPONSE), timeoutInitGameData(null));
    }

    private void Request_Get_Items_List() {
        MessageHandler.instance.send(MessageTypeID.C_ZONE_GET_ITEM_LIST_REQUEST, MessageTypeID.S_ZONE_GET_ITEM_LIST_RESULT, null, receiveInitGameData(Receive_S_Get_Items_List), timeoutInitGameData(null));
    }

    /// <summary>
    /// 更新超時禮物訊息
    /// </summary>
    public void Request_Update_Timeout_SendGift() {
        // During init the reply goes through receiveInitGameData and advances the chain. Once
        // DataInit is true, the plain handler is used and no next step is sent; the timeout still
        // goes through timeoutInitGameData.
        VoidDelegate VoidDel = User.instance.DataInit ? Receive_S_GIFT_CHECK_TIME_OUT_RESPONSE : receiveInitGameData(Receive_S_GIFT_CHECK_TIME_OUT_RESPONSE);
        MessageHandler.instance.send(MessageTypeID.C_GIFT_CHECK_TIME_OUT_REQUEST, MessageTypeID.S_GIFT_CHECK_TIME_OUT_RESPONSE, null, VoidDel, timeoutInitGameData(null));
    }

    private void Request_Notify_SendGift() {
        MessageHandler.instance.send(MessageTypeID.C_GIFT_GET_ALL_NOTIFY_REQUEST, MessageTypeID.S_GIFT_GET_ALL_NOTIFY_RESPONSE, null, receiveInitGameData(Receive_S_GIFT_GET_ALL_NOTIFY_RESPONSE), timeoutInitGameData(null));
    }

    private void Request_Offline_Keepdata() {
        MessageHandler.instance.send(MessageTypeID.C_PLAYER_CHECK_OFFLINEKEEPDATA_REQUEST, MessageTypeID.S_PLAYER_CHECK_OFFLINEKEEPDATA_RESPONSE, null, receiveInitGameData(Receive_S_PLAYER_CHECK_OFFLINEKEEPDATA_RESPONSE), timeoutInitGameData(null));
    }

    private void Request_OFFLINE_SPIN_RESULT() {
        // Sent without a timeout callback, so the chain moves on from this step only when a reply
        // arrives.
        MessageHandler.instance.send(MessageTypeID.C_OFFLINE_SPIN_RESULT_GET_REQUEST, MessageTypeID.S_OFFLINE_SPIN_RESULT_GET_RESULT, null, receiveInitGameData(OnOfflineSpinResult));
    }


    private void RequestGetAccountItemList() {
        MessageHandler.instance.send(MessageTypeID.C_ITEM_GET_ACCOUNT_ITEM_LIST_REQUEST, MessageTypeID.S_ITEM_GET_ACCOUNT_ITEM_LIST_RESPONSE, null, receiveInitGameData(RecvGetAccountItemList), timeoutInitGameData(null));
    }

    private void RequestGetRANK_CHECK_HAS_ACTIVITY() {
        // Sent to the rank handler module instead of the default module; the extra false argument
        // is passed through to MessageHandler.send.
        MessageHandler.instance.send(MessageTypeID.C_RANK_CHECK_HAS_ACTIVITY, MessageTypeID.S_RANK_CHECK_HAS_ACTIVITY, null, receiveInitGameData(ReceiveRANK_CHECK_HAS_ACTIVITY), timeoutInitGameData(null), false, ModuleIDType.RANKHANDLER);
    }

    /// <summary>
    /// The reply is cast straight to bool, and any value counts as success and advances the chain.
    /// </summary>
    public void ReceiveRANK_CHECK_HAS_ACTIVITY(object obj) {
        m_RANK_IS_ACTIVITY = (bool)obj;
        m_iDataInitCount++;
    }

    //儲值 資料
    private void Request_C_PURCHASE_DATA_LIST_REQUEST() {
        // iPhone builds use the iOS-specific request and reply ids; every other platform uses the
        // general pair.
        MessageTypeID sid = ApplicationUtil.platform == RuntimePlatform.IPhonePlayer ? MessageTypeID.C_PURCHASE_DATA_LIST_REQUEST_IOS : MessageTypeID.C_PURCHASE_DATA_LIST_REQUEST;
        MessageTypeID rid = ApplicationUtil.platform == RuntimePlatform.IPhonePlayer ? MessageTypeID.S_PURCHASE_DATA_LIST_RESULT_IOS : MessageTypeID.S_PURCHASE_DATA_LIST_RESULT;
        MessageHandler.instance.send(sid, rid, null, receiveInitGameData(Receive_S_PURCHASE_DATA_LIST_RESULT), timeoutInitGameData(null));
    }


    #region S_PURCHASE_DATA_LIST_RESULT

    /// <summary>
    /// Splits the purchase list by entry type into User's dictionaries, keyed by id. ToDictionary
    /// throws if two entries in one group share an id.
    /// </summary>
    private void Receive_S_PURCHASE_DATA_LIST_RESULT(object obj) {
        var response = (ISPurchaseDataListResult)obj;
        var dataList = response.getPurchaseDataList();
        // In official-web mode only ExchangeDataDic is rebuilt, from every entry except PAY_GOLD
        // and DEPOSIT_MISSION; the other dictionaries keep their earlier contents.
        if (UtilityConfig.GetGameSetting().e_DepositMode == DepositMode.OfficalWeb) {
            User.instance.ExchangeDataDic =
                    dataList
                    .Where(x => x.getType() != (byte)ePurchaseDataListType.PAY_GOLD && x.getType() != (byte)ePurchaseDataListType.DEPOSIT_MISSION)
                    .ToDictionary(x => x.getId(), x => x);
        } else {
            // In the other modes, ordinary purchases leave out web pictures, exchange vouchers and
            // deposit missions. The web picture and voucher entries go to ExchangeDataDic, and
            // deposit missions get a dictionary of their own.
            User.instance.PurchaseDataDic =
                    dataList
                    .Where(x => x.getType() != (byte)ePurchaseDataListType.EVENT_OFFICIAL_WEB_PIC && x.getType() != (byte)ePurchaseDataListType.EXCHANGE_VOUCHER && x.getType() != (byte)ePurchaseDataListType.DEPOSIT_MISSION)
                    .ToDictionary(x => x.getId(), x => x);

            User.instance.ExchangeDataDic =
                    dataList
                    .Where(x => x.getType() == (byte)ePurchaseDataListType.EVENT_OFFICIAL_WEB_PIC || (x.getType() == (byte)ePurchaseDataListType.EXCHANGE_VOUCHER) && x.getType() != (byte)ePurchaseDataListType.DEPOSIT_MISSION)
                    .ToDictionary(x => x.getId(), x => x);

            // 任務
            User.instance.DepositMissionDataDic =
                   dataList
                   .Where(x => x.getType() == (byte)ePurchaseDataListType.DEPOSIT_MISSION)
                   .ToDictionary(x => x.getId(), x => x);
        }
        // Called in both modes once the dictionaries have been rebuilt.
        DepositMissionManager.instance.SetPurchaseDataList();

        m_iDataInitCount++;
    }

    #endregion
    //每日禮券 資料
    private void CHECK_DAILY_SEND_REQUEST() {
        // Sent with no timeout callback and the timeout state set to none. The reply opens
        // DAILY_SEND only when the server reports that an item was given.
        MessageHandler.instance.send(MessageTypeID.C_ZONE_CHECK_DAILY_SEND_REQUEST, MessageTypeID.S_ZONE_CHECK_DAILY_SEND_RESPONSE, null, CHECK_DAILY_SEND_RESPONSE, null,false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_NONE);
    }
    private void CHECK_DAILY_SEND_RESPONSE(object obj) {
        var response = obj as DailyLoginSendResponse;
        if (response == null) return;

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg)) return;
        if (response.isGetItem()) {
            string sgData = StringTable_AMFConfig.instance.GetString(6001050);
            // Once DAILY_SEND is open, the lobby's item notice is lit and the account item handler
            // runs with null, which lights the same notice and clears the controller's refresh
            // flag.
            UIManager.instance.AsyShowUI<DAILY_SEND>((o) => {
                m_MainStageUI.EnableNotifyItem(true);
                Receive_S_ZONE_CAN_ASK_ACCOUNT_ITEM_LIST(null);
            }, false
            );
        }
    }

    /// <summary>
    /// obj is ignored, and only waitTime matters. The check runs after waitTime seconds on a
    /// coroutine owned by GameMain, so it does not depend on this stage's lifetime.
    /// </summary>
    private void Run_DailyReward_Check(object obj = null, float waitTime = 0f) {
        var runme = WaitTimeToCheck_DailyReward(waitTime);
        GameMain.instance.StartCoroutine(runme);
    }

    /// <summary>
    /// Wrapped like the init steps, so its reply also calls initGameData with the current counter
    /// even though it is not in initRequestList.
    /// </summary>
    private void ReqGET_LOTTERY_PLAYER() {
        MessageHandler.instance.send(
            MessageTypeID.C_ZONE_GET_LOTTERY_PLAYER, MessageTypeID.S_ZONE_GET_LOTTERY_PLAYER, null,
            receiveInitGameData(RecvGET_LOTTERY_PLAYER),
            timeoutInitGameData(null)
        );
    }

    // 摸彩券詳細
    private void RecvGET_LOTTERY_PLAYER(object obj) {
        // A null or failing reply returns without bumping the counter.
        var response = obj as SLotteryPlayerDetailsResponse;
        if (response == null) { return; }
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(response.errorCode.ToString(), MessageBoxPos.Msg)) { return; }
        // Stores how many numbers are in the player's current list; a null list counts as 0.
        User.instance.userData.LotteryCount = response.currentLotteryNumberList != null ? response.currentLotteryNumberList.Count : 0;
        m_iDataInitCount++;
    }

    /// <summary>
    /// Waits the given seconds in scaled game time, then runs the daily wheel reward check.
    /// </summary>
    private IEnumerator WaitTimeToCheck_DailyReward(float time) {
        yield return new WaitForSeconds(time);
        DailyWheelingRewardsUI.Port_DailyWheelingRewrd_Check();
    }

    #endregion

    #region EventListener
    /// <summary>
    /// Registers the lobby's broadcast handlers and then asks for the current forced bulletin list;
    /// initGameUI calls it once the lobby UIs are open.
    /// </summary>
    public void AddEventListener() {
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_GIFT_FIRST_NOTIFY_TARGET_RESPONSE, Receive_S_GIFT_FIRST_NOTIFY_TARGET_RESPONSE);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_INVITE_CODE_DISTRIBUTOR_SETTING_NOTIFY, Receive_S_INVITE_CODE_DISTRIBUTOR_SETTING_NOTIFY);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_GIFT_SECOND_RETURN_RESPONSE, Receive_S_GIFT_SECOND_RETURN_RESPONSE);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_GIFT_FINIAL_RETURN_RESPONSE, Receive_S_GIFT_FINIAL_RETURN_RESPONSE);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_GIFT_FIRST_CANCEL_RETURN_RESPONSE, Receive_S_GIFT_FIRST_CANCEL_RETURN_RESPONSE);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_ZONE_UPDATE_PLAYER_ATTRIBUTE, Receive_S_ZONE_UPDATE_PLAYER_ATTRIBUTE);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_ZONE_UPDATE_PLAYER_ITEM, Receive_S_ZONE_UPDATE_PLAYER_ITEM);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_ZONE_USE_ANIMATION_CARD_NOTIFY, Receive_S_ZONE_USE_ANIMATION_CARD_NOTIFY);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_ZONE_USE_SILENT_CARD_NOTIFY, Receive_S_ZONE_USE_SILENT_CARD_NOTIFY);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_ZONE_CAN_ASK_ACCOUNT_ITEM_LIST, Receive_S_ZONE_CAN_ASK_ACCOUNT_ITEM_LIST);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_ZONE_USE_BROADCAST_CARD_RESPONSE, Receive_S_ZONE_USE_BROADCAST_CARD_RESPONSE);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_ZONE_BROADCAST_MESSAGE, Receive_S_ZONE_BROADCAST_MESSAGE);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_ACCOUNT_CHARACTER_KICK_BY_SERVER, Receive_S_ACCOUNT_CHARACTER_KICK_BY_SERVER);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_RANK_START_BROADCAST, Receive_S_RANK_START_BROADCAST);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_REBATE_MODIFY_TIME, Receive_S_REBATE_MODIFY_TIME);
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_LOBBY_HALL_MACHINEDATA_RESPONSE, MachineDataFail);

        //全服公告
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_ZONE_FORCIBLY_BULLETIN, OnForciblyBulletin);

        //遊戲進行中伺服器關機
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_GMTOOL_SERVER_SHUTDOWN_COUNTDOWN_NOTIFY_TO_CLIENT, OnServerWaitClose);
        //伺服器控制通知
        //PlayerNotify
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_SERVER_ALERT_MESSAGE, Receive_S_SERVER_ALERT_MESSAGE);
        //摸彩券
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_DAILY_LOTTERY_INFOS, Receive_S_DAILY_LOTTERY_INFOS);//每日獲得摸彩券
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_NOTIFY_LUCKY_LOTTERY_PLAYER_RESPONSE, Receive_S_NOTIFY_LUCKY_LOTTERY_PLAYER_RESPONSE);//得獎資料
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_NOTIFY_LUCKY_LOTTERY_LIST_RESPONSE, Receive_S_NOTIFY_LUCKY_LOTTERY_LIST_RESPONSE);//跑馬燈
        // The lottery activity start and end handler is registered only when the game setting's
        // Debuglog is on.
        if (UtilityConfig.GetGameSetting().Debuglog) {
            MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_START_END_LOTTERY_ACTIVITY, Receive_S_START_END_LOTTERY_ACTIVITY);//摸彩活動時間
        }
        // Asks for the forced bulletin list with a payload of 0; OnFirstForciblyBulletin shows the
        // newest entry.
        MessageHandler.instance.send(MessageTypeID.C_FORCIBLY_LIST,
                                     MessageTypeID.S_FORCIBLY_LIST, 0,
                                     OnFirstForciblyBulletin, null, false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_NONE);
        // The official broadcast flag on GameMain is set after the listeners are registered.
        GameMain.instance.Set_S_OFFICIAL_BROCAST_RESPONSE(true);
    }
    void OnServerWaitClose(object obj) {
        SGmtoolServerShutdownCountdownNotifyToClient response 
            = obj as SGmtoolServerShutdownCountdownNotifyToClient;
        if (response == null) return;
        // Only the SingleMaintain countdown type sets singleMaintain to true; any other type sets
        // it to false. The countdown time is stored in both cases, and MessageHandler is told
        // whether a single maintenance is pending.
        byte countDownType = response.getCountdownType();
        bool isSingleMain
            = (countDownType ==
              (int)SGmtoolServerShutdownCountdownNotifyToClient.CountDownType.SingleMaintain)
            ? true : false;
        singleMaintain     = isSingleMain;
        SingleMaintainCountdownTime = response.getCountdownTime();
        MessageHandler.SetServerIsWaitToClose(isSingleMain);
    }
    

    // 遊戲登入時接收全服公告訊息 顯示最近的一則
    void OnFirstForciblyBulletin(object obj)
    {
        // Keeps the bulletin with the latest startTime. On equal start times the earlier entry in
        // the list stays, and an empty list shows nothing.
        ForciblyBulletinContainer data = obj as ForciblyBulletinContainer;
        ForciblyBulletinInfo showInfo = null;
        foreach (ForciblyBulletinInfo bInfo in data.list)
        {
            if (showInfo == null || showInfo.startTime < bInfo.startTime)
            {
                showInfo = bInfo;
            }
        }
        if (showInfo != null)
        {
            ForcedAnnouncementUI.Show(showInfo.content);
        }
    }

    void MachineDataFail(object obj) {
        // This broadcast carries only an error code string, which goes to the error code check
        // that shows the message.
        string errorcode = (string)obj;
        MessageErrorCodeManager.instance.CheckReturnSucess(errorcode, MessageBoxPos.Msg);
    }
    #endregion

    #region override method
    public override void draw() {
    }

    public override bool HandleEvent(GameEventArgs evt) {
        // Accepts every event; the stage does no event handling of its own.
        return true;
    }
    #endregion

    #region Receive Function
    /// <summary>
    /// Reply to step 0. A null reply sends the player to the back-to-login box. A failing error
    /// code only logs, and the counter is left unchanged, so the wrapper sends the request again.
    /// </summary>
    private void Receive_S_LOBBY_HALLTYPELIST_RESPONSE(object obj) {
        var response = obj as SLobbyHallListResponse;
        if (response == null ||
            !MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg)) {
            if (response == null) {
                InitPlayerDataFail();
            }
                
            Debuger.LogError("DataInit [0] faild Receive_S_LOBBY_HALLTYPELIST_RESPONSE");
            return;
        }

        // The game list stored here is later searched by ClickYesReturnGame for the kept game.
        User.instance.GameList = response.getDataList();
        User.instance.GameActivitySettings = response.getGameActivitySettings();
        m_iDataInitCount++;
        Debuger.Log("DataInit [0] success Receive_S_LOBBY_HALLTYPELIST_RESPONSE");
    }

    /// <summary>
    /// Reply to step 1, with the same null and error-code handling as step 0.
    /// </summary>
    private void Receive_S_Get_Items_List(object obj) {
        var response = obj as SZoneGetItemListResult;
        if (response == null ||
            !MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg)) {
            if (response == null) {
                InitPlayerDataFail();
            }

            Debuger.LogError("DataInit [1] faild Receive_S_Get_Items_List");
            return;
        }

        // 取得item
        List<SSimpleItem> itemList = response.getItemList();
        if (itemList != null && itemList.Count > 0) {
            //根据ItemId排序，这样就能过保证Free，Popular，Exclusive的次序从小到大排序
            itemList.Sort((SSimpleItem x, SSimpleItem y) => {
                // Negating CompareTo sorts the items by item id in descending order, so ids 1, 3,
                // 2 become 3, 2, 1.
                return -x.getItemId().CompareTo(y.getItemId());
            });

            User.instance.userData.ShowItemList_Character = itemList;
            // Entries are added or overwritten by serial. SortItemDic is not cleared first, so
            // serials missing from this reply keep their earlier entries.
            for (int i = 0; i < itemList.Count; i++) {
                if (!User.instance.userData.SortItemDic.ContainsKey(itemList[i].getSn())) {
                    User.instance.userData.SortItemDic.Add(itemList[i].getSn(), itemList[i]);
                }
                User.instance.userData.SortItemDic[itemList[i].getSn()] = itemList[i];
            }
        }
        // A null or empty item list still counts as success and advances the chain.
        m_iDataInitCount++;
        Debuger.Log("DataInit [1] success Receive_S_Get_Items_List");
    }

    public void Receive_S_GIFT_CHECK_TIME_OUT_RESPONSE(object obj) {
        // Serves both init step 2 and the later gift refresh sent by UpdateSendGiftNotifyData.
        var response = obj as SendGiftResponse;
        if (response == null ||
            !MessageErrorCodeManager.instance.CheckReturnSucess(response.errorCode.ToString(), MessageBoxPos.Msg)) {
            if (response == null) {
                InitPlayerDataFail();
            }

            Debuger.LogError("DataInit [2] faild Receive_S_GIFT_CHECK_TIME_OUT_RESPONSE");
            return;
        }

        // A parsed coin value of -1 means no balance came back. Either a balance or any returned
        // items set the SendGiftTimeout flag.
        if (CoinConversion.Parse(response.nowGoldCoin) != -1 || (response.items != null && response.items.Count != 0)) {
            NotifyCenter.instance.SendGiftTimeout = true;
        }

        if (CoinConversion.Parse(response.nowGoldCoin) != -1)
            User.instance.userData.Money = CoinConversion.Parse(response.nowGoldCoin);
        if (response.items != null && response.items.Count != 0) {
            // Returned item counts are added to existing ones by key, and new keys are inserted.
            // For example, holding 2 of a key with 3 returned gives 5.
            foreach (KeyValuePair<string, SSimpleItem> kvp in response.items) {
                if (User.instance.userData.ItemList.ContainsKey(kvp.Key)) {
                    User.instance.userData.ItemList[kvp.Key] += kvp.Value.getCount();
                } else {
                    User.instance.userData.ItemList.Add(kvp.Key, kvp.Value.getCount());
                }
            }
        }

        // Sends the full notify request only if m_bGiftNotifyRequest is set, as
        // UpdateSendGiftNotifyData does; during the first init step the flag is false and nothing
        // is sent.
        UpdateSendGiftNotifyData2();
        // The counter is bumped here even when the handler runs outside init; init and suspend
        // reset it before each chain.
        m_iDataInitCount++;
        Debuger.Log("DataInit [2] success Receive_S_GIFT_CHECK_TIME_OUT_RESPONSE");
    }

    private void Receive_S_GIFT_GET_ALL_NOTIFY_RESPONSE(object obj) {
        // Reply to step 3, also used by UpdateSendGiftNotifyData2 after init. The gift UI is
        // refreshed only if it is open and active.
        var response = obj as SendGiftAllNotifyResponse;
        if (response == null ||
            !MessageErrorCodeManager.instance.CheckReturnSucess(response.errorCode.ToString(), MessageBoxPos.Msg)) {
            if (response == null) {
                InitPlayerDataFail();
            }
                
            Debuger.LogError("DataInit [3] faild Receive_S_GIFT_GET_ALL_NOTIFY_RESPONSE");
            return;
        }

        User.instance.sendGiftData.NotifyList = response.notifyData;
        if (UIManager.instance.IsUIExistAndActive<SendGiftUI>()) {
            UIManager.instance.GetUI<SendGiftUI>().UpdateAllInfo();
        }
        m_iDataInitCount++;
        Debuger.Log("DataInit [3] success Receive_S_GIFT_GET_ALL_NOTIFY_RESPONSE");
    }

    private void Receive_S_PLAYER_CHECK_OFFLINEKEEPDATA_RESPONSE(object obj) {
        // Reply to step 4. It replaces the kept seat list and picks the seat to offer for a
        // return.
        var response = obj as SPlayerCheckOfflineKeepDataResponse;
        if (response == null ||
            !MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg)) {
            if (response == null) {
                InitPlayerDataFail();
            }
                
            Debuger.LogError("DataInit [4] faild Receive_S_PLAYER_CHECK_OFFLINEKEEPDATA_RESPONSE");
            return;
        }

        List<SimpleKeepData> data = response.getData();
        if (User.instance.seatData.KeepSeatList != null) {
            User.instance.seatData.KeepSeatList.Clear();
        }
        User.instance.seatData.KeepSeatList = response.getData();
        if (data != null) {
            // Every entry in CONTINUE or KEEP state marks a seat to resume; when there are
            // several, the last one becomes m_dataKeepSeat.
            foreach (SimpleKeepData oneInfo in data) {
                if (oneInfo.stat == (int)SimpleKeepStat.CONTINUE ||
                    oneInfo.stat == (int)SimpleKeepStat.KEEP) {
                    m_bKeepSeatReurn = true;
                    m_dataKeepSeat = oneInfo;
                    
                    //部份欄位聊天室需要使用賦予值
                    User.instance.seatData.CurrentSeatData = null;
                    User.instance.seatData.CurrentSeatData.setHalltype(oneInfo.halltype);
                    User.instance.seatData.CurrentSeatData.setMachineid(oneInfo.machineid);
                    User.instance.seatData.CurrentSeatData.setSeatId(oneInfo.seatid);
                }
            }
        } else if (!m_bKeepSeatReurn) {
            Debuger.Log("There are no resume game data!!");
        }

        m_iDataInitCount++;
        Debuger.Log("DataInit [4] success Receive_S_PLAYER_CHECK_OFFLINEKEEPDATA_RESPONSE");
    }








    /// <summary>
    /// A null reply shows the disconnect box with its back-to-login actions, but the counter still
    /// advances, so the chain carries on behind the box.
    /// </summary>
    private void OnOfflineSpinResult(object obj) {
        if (obj != null) {
            OfflineSpinResultTemp = obj as SOfflineSpinResultGetResult;
        } else {
            MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>(true);
            msgBox.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(8000010), MessageBoxType.BOX_OK,
                new MessageBoxUI.VoidDelegate(MessageHandler.instance.ClickBackToLogin), null,
                null, null, false, new MessageBoxUI.VoidDelegate(MessageHandler.instance.ClickBackToLogin),
                true, 7f, 548, true);
            Debuger.Log("DataInit [10] faild Request_S_OFFLINE_SPIN_RESULT_GET_RESULT");
        }
        m_iDataInitCount++;
        Debuger.Log("DataInit [10] success Receive_S_OFFLINE_SPIN_RESULT_GET_RESULT");
    }

    private void RecvGetAccountItemList(object obj) {
        var response = obj as SGetAccountItemListResponse;
        // A null reply returns without bumping the counter, so the wrapper sends this step again.
        if (response == null) return;
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg)) {
            Debuger.Log("DataInit [11] faild Request_S_ITEM_GET_ACCOUNT_ITEM_LIST_RESPONSE");
            return;
        }

        // 取得AccountItemList
        List<SSimpleItem> itemList = response.getAccountItemBox();
        if (itemList != null && 0 <= itemList.Count) {
            //根据ItemId排序，这样就能过保证Free，Popular，Exclusive的次序从小到大排序
            itemList.Sort((SSimpleItem x, SSimpleItem y) => {
                return -x.getItemId().CompareTo(y.getItemId());
            });

            User.instance.userData.ShowItemList_Account = itemList;
            // Unlike the character list, the account dictionary is cleared first, so afterwards it
            // holds exactly the serials in this reply.
            User.instance.userData.SortItemDic_Account.Clear();
            for (int i = 0; i < itemList.Count; i++) {
                if (!User.instance.userData.SortItemDic_Account.ContainsKey(itemList[i].getSn())) {
                    User.instance.userData.SortItemDic_Account.Add(itemList[i].getSn(), itemList[i]);
                }
                User.instance.userData.SortItemDic_Account[itemList[i].getSn()] = itemList[i];
            }
        }
        // The account backpack page is refreshed even when the reply's list was null.
        ItemBoxController.Instance.UpdateItemList(ItemBoxUI.PageType.AccountBackpack);

        m_iDataInitCount++;
        Debuger.Log("DataInit [11] success RecvGetAccountItemList");
    }

    /// <summary>
    /// Last step of a seat return: enters the current game at the kept seat, then marks the lobby
    /// as left through an offline return and hides it. The ui argument is ignored.
    /// </summary>
    private void OFFLINEKEEPDATA_SHOWSeatEnd(UIBase ui) {
        InstanceMaker<LobbyToGameManager>.Instance.Get(User.instance.GameName).In(
            User.instance.seatData.CurrentSeatData.getSeatId(), 0);
        m_MainStageUI.backFromOfflineAuto = true;
        m_MainStageUI.SetLobbyUIVisible(false);
    }
    #endregion

    #region CallBackFunction
    void Receive_S_INVITE_CODE_DISTRIBUTOR_SETTING_NOTIFY(object obj) {
        // Shows the distributor name from the notice in a lobby OK box.
        SDistributorSettingNotfiy response = obj as SDistributorSettingNotfiy;
        string data = string.Format(StringTable_AMFConfig.instance.GetString(1404047), response.getDistributorName());
        MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>(true);
        msgBox.ShowLobbyWindow(data, MessageBoxType.BOX_OK, null, null, null, null, false);
    }
    /// <summary>
    /// 一級禮物通知
    /// </summary>
    /// <param name="obj"></param>
    private void Receive_S_GIFT_FIRST_NOTIFY_TARGET_RESPONSE(object obj) {
        // Refreshes the gift data first, then shows the sender's name in a box whose OK goes to
        // gift pickup. It also sets the SendGiftMessage flag and plays the trade sound.
        UpdateSendGiftNotifyData();

        SendGiftNotifyMessage response = obj as SendGiftNotifyMessage;
        string data = StringTable_AMFConfig.instance.GetString(51000);
        data = string.Format(data, response.fromName);
        MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>(true);
        msgBox.ShowLobbyWindow(data, MessageBoxType.BOX_OK, new MessageBoxUI.VoidDelegate(m_MainStageUI.ClickSGGet), null, null, null, true);
        NotifyCenter.instance.SendGiftMessage = true;
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_trade_info, false, 0f, 0.8f);
    }

    /// <summary>
    /// 二級禮物通知
    /// </summary>
    /// <param name="obj"></param>
    private void Receive_S_GIFT_SECOND_RETURN_RESPONSE(object obj) {
        // The text depends on the answer: 51001 when accepted, otherwise 51051. The
        // SendGiftMessage flag takes the answer's value.
        SendGiftNotifyMessage response = obj as SendGiftNotifyMessage;
        string data = string.Empty;
        UpdateSendGiftNotifyData();

        if (response.answer == true) {
            data = StringTable_AMFConfig.instance.GetString(51001);
        } else {
            data = StringTable_AMFConfig.instance.GetString(51051);
        }

        data = string.Format(data, response.fromName);
        MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>(true);
        NotifyCenter.instance.SendGiftMessage = response.answer;
        msgBox.ShowLobbyWindow(data, MessageBoxType.BOX_OK, new MessageBoxUI.VoidDelegate(m_MainStageUI.ClickSGGet), null, null, null, true);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_trade_info, false, 0f, 0.8f);
    }

    /// <summary>
    /// 接受通知 (最終)
    /// </summary>
    /// <param name="obj"></param>
    private void Receive_S_GIFT_FINIAL_RETURN_RESPONSE(object obj) {
        // Uses the same text choice as the second-level notice, but leaves the SendGiftMessage
        // flag unchanged and also plays the trade sound.
        SendGiftNotifyMessage response = obj as SendGiftNotifyMessage;
        string data = string.Empty;
        UpdateSendGiftNotifyData();

        if (response.answer == true) {
            data = StringTable_AMFConfig.instance.GetString(51001);
        } else {
            data = StringTable_AMFConfig.instance.GetString(51051);
        }

        data = string.Format(data, response.fromName);
        MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>(true);
        msgBox.ShowLobbyWindow(data, MessageBoxType.BOX_OK, new MessageBoxUI.VoidDelegate(m_MainStageUI.ClickSGGet), null, null, null, true);
        AudioManager.instance.EffectSound_Play(EffectSound.Play_event_trade_info, false, 0f, 0.8f);
    }

    /// <summary>
    /// 一級禮物通知取消
    /// </summary>
    /// <param name="obj"></param>
    private void Receive_S_GIFT_FIRST_CANCEL_RETURN_RESPONSE(object obj) {
        // Here OK opens the gift record view instead of the pickup, and no sound is played.
        UpdateSendGiftNotifyData();

        SendGiftNotifyMessage response = obj as SendGiftNotifyMessage;
        string data = StringTable_AMFConfig.instance.GetString(51043);
        data = string.Format(data, response.fromName);
        MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>(true);
        msgBox.ShowLobbyWindow(data, MessageBoxType.BOX_OK, new MessageBoxUI.VoidDelegate(m_MainStageUI.ClickSGRecord), null, null, null, true);
    }

    /// <summary>
    /// 更新玩家狀態(Money，IsYouthFlag，Crystal)通知
    /// </summary>
    /// <param name="obj"></param>
    private void Receive_S_ZONE_UPDATE_PLAYER_ATTRIBUTE(object obj) {
        SUpdatePlayerAttribute response = obj as SUpdatePlayerAttribute;
        if (response != null) {
            List<UpdateAttribute> list = response.getUpdatedAttrList();
            // With the deposit UI or item box open and no bet in progress, the whole list applies
            // at once.
            if (UIManager.instance.IsUIExistAndActive<DepositUI>() && !GameManager.instance.IsPlayingInBetState()) {
                UpdatePlayerAttribute(list);
            } else if (UIManager.instance.IsUIExistAndActive<ItemBoxUI>() && !GameManager.instance.IsPlayingInBetState()) {
                UpdatePlayerAttribute(list);
            } else {
                List<UpdateAttribute> unModifiedScoreAttrList
                    = list.Where(item => 19 == item.getId()).ToList();
                List<UpdateAttribute> forModifiedScoreAttrList = list;
                if (unModifiedScoreAttrList != null && 0 < unModifiedScoreAttrList.Count) {
                    UpdatePlayerAttribute(unModifiedScoreAttrList);
                    forModifiedScoreAttrList
                        = list.Except(unModifiedScoreAttrList).ToList();
                }
                Switch_To_Game_UpdatePlayerAttribute(forModifiedScoreAttrList);
            }
        }
    }

    /// <summary>
    /// 更新玩家道具通知
    /// </summary>
    /// <param name="obj"></param>
    private void Receive_S_ZONE_UPDATE_PLAYER_ITEM(object obj) {
        SUpdatePlayerItem response = obj as SUpdatePlayerItem;
        if (response == null) return;

        // When the item box is open and changing gold cards, it takes the update itself; otherwise
        // the shared lists are updated here. Either way, the voucher UI refreshes afterwards if it
        // is open.
        if (UIManager.instance.IsUIExistAndActive<ItemBoxUI>() && UIManager.instance.GetUI<ItemBoxUI>(true).isChangeGoldCard) {
            UIManager.instance.GetUI<ItemBoxUI>(true).UpdatePlayerItem(response.getUpdatedItemList());
        } else {
            UpdatePlayerItem(response.getUpdatedItemList());
        }

        if (UIManager.instance.IsUIExistAndActive<QuanotraUI>()) {
            UIManager.instance.GetUI<QuanotraUI>(true).m_Controller.UpdatePlayer_Voucher();
        }
    }
    /// <summary>
    /// Replaces each incoming item by serial in the shared item collections, then refreshes every
    /// view that shows items.
    /// </summary>
    public void UpdatePlayerItem(List<SSimpleItem> itemlist) {
        List<SSimpleItem> dataList = itemlist;
        for (int i = 0; i < dataList.Count; i++) {
            string SN = dataList[i].getSn();
            if (User.instance.userData.SortItemDic.ContainsKey(SN)) {
                User.instance.userData.SortItemDic.Remove(SN);
            }
            // The item is first removed by serial from the unsorted list and dictionary, so that
            // adding it again does not leave two entries.
            int itemIndex = User.instance.userData.UnSortItemList.FindIndex((SSimpleItem item) => {
                return item.getSn() == SN ? true : false;
            });
            if (itemIndex != -1) {
                User.instance.userData.UnSortItemList.RemoveAt(itemIndex);
                User.instance.userData.UnSortItemDic.Remove(SN);
            }
            // A count above 0 puts the item back at the end of the list. A count of 0 or less
            // leaves it removed from all three collections; for example, serial A with count 0
            // disappears entirely.
            if (dataList[i].getCount() > 0) {
                User.instance.userData.UnSortItemList.Add(dataList[i]);
                if (User.instance.userData.UnSortItemDic.ContainsKey(dataList[i].getSn())) {
                    User.instance.userData.UnSortItemDic[dataList[i].getSn()] = dataList[i];
                } else {
                    User.instance.userData.UnSortItemDic.Add(dataList[i].getSn(), dataList[i]);
                }
            } else {
                if (User.instance.userData.UnSortItemDic.ContainsKey(dataList[i].getSn())) {
                    User.instance.userData.UnSortItemDic.Remove(dataList[i].getSn());
                }
            }
        }

        // An open item box refreshes only when it is not in the middle of getting an item. When
        // the box is closed, the controller rebuilds the character backpack page instead.
        var isShow = UIManager.instance.IsUIExistAndActive<ItemBoxUI>();
        if (isShow) {
            //顯示道具中不可小幅度刷新
            if (!UIManager.instance.GetUI<ItemBoxUI>(true).IsGettingItem)
                UIManager.instance.GetUI<ItemBoxUI>(true).TrytoFreshCharacterBackpack();
        } else {
            ItemBoxController.Instance.UpdateItemList(ItemBoxUI.PageType.CharacterBackpack);
        }

        if (UIManager.instance.IsUIExistAndActive<SendGiftUI>()) {
            UIManager.instance.GetUI<SendGiftUI>().UpdateAllInfo();
        }
        //Daily Items Check Update
        DailyTasksController.Instance.CheckMissionProgress(true, false);
    }

    /// <summary>
    /// 使用超動畫卡通知(包含laptu of lucky) 
    /// </summary>
    /// <param name="obj"></param>
    private void Receive_S_ZONE_USE_ANIMATION_CARD_NOTIFY(object obj) {
        // Queues an item animation with the item id and the name of the player who used the card.
        SUseAnimationCardNotify response = obj as SUseAnimationCardNotify;
        String itemId = response.getItemId();
        String playerName = response.getSourcePlayerName();
        ItemAnimUI ui_itemAnim = UIManager.instance.GetUI<ItemAnimUI>();
        ui_itemAnim.AddAnimationEvent(new ItemAnimData(itemId, playerName, false, 1, false));
    }

    /// <summary>
    /// 使用靜音卡通知 (包含laptu,laptu of laucky, broadcast card)
    /// </summary>
    /// <param name="obj"></param>
    private void Receive_S_ZONE_USE_SILENT_CARD_NOTIFY(object obj) {
        // Queues the same kind of item animation as the animation card notice, using this notice's
        // item id and source player.
        SUseSilentCardNotify response = obj as SUseSilentCardNotify;
        String itemId = response.getItemId();
        String playerName = response.getSourcePlayerName();
        ItemAnimUI ui_itemAnim = UIManager.instance.GetUI<ItemAnimUI>();
        ui_itemAnim.AddAnimationEvent(new ItemAnimData(itemId, playerName, false, 1, false));
    }

    /// <summary>
    /// 更新公用道具伺服器通知映射列表
    /// </summary>
    /// <param name="obj"></param>
    private void Receive_S_ZONE_CAN_ASK_ACCOUNT_ITEM_LIST(object obj) {
        // Clears the controller's account refresh flag and lights the lobby's item notice; the
        // daily send reply also calls it with null.
        ItemBoxController.Instance.setIsRefreshAccountpack = false;
        m_MainStageUI.EnableNotifyItem(true);
    }

    /// <summary>
    /// Server 回覆 廣播訊息使用結果
    /// </summary>
    /// <param name="obj"></param>
    private void Receive_S_ZONE_USE_BROADCAST_CARD_RESPONSE(object obj) {
        // The payload is an error code; its string form goes to the error check, which shows any
        // failure.
        MessageErrorCodeManager.instance.CheckReturnSucess(obj.ToString(), MessageBoxPos.Msg);
    }

    /// <summary>
    /// Server推送廣播訊息
    /// </summary>
    /// <param name="obj"></param>
    private void Receive_S_ZONE_BROADCAST_MESSAGE(object obj) {
        // Plays the broadcast animation only for the local player's own message, matched by
        // nickname.
        SBroadcastMessage response = obj as SBroadcastMessage;
        if (response != null && User.instance.userData.NickName == response.getSenderName()) {
            ItemAnimUI ui_itemAnim = UIManager.instance.GetUI<ItemAnimUI>();
            ui_itemAnim.AddAnimationEvent(new ItemAnimData("BROADCAST", string.Empty, false, 1, false));
        }
    }

    /// <summary>
    /// Reply to both seat return and give-up requests; bIsGo tells which one this is. Nothing
    /// happens on a failing error code beyond the error check's own message.
    /// </summary>
    public void Receive_S_PLAYER_MODIFY_OFFLINEKEEPDATA_RESPONSE(object obj) {
        SPlayerModifyOfflineKeepDataResponse response = obj as SPlayerModifyOfflineKeepDataResponse;
        if (MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg)) {
            if (response.bIsGo()) {

                // sgData names the game's asset bundle and serves as the key for the
                // newest-manifest record and the manifest download.
                string sgData = CommonFunc.GetStringValue(AssetBundleManger.GetAeestBundleType(User.instance.GameName));

                bool Need_DownLoad = InstanceMaker<AssetBundleManger>.Instance.CheackBundleExist(AssetBundleManger.GetAeestBundleType(User.instance.GameName));
                AssetBundleManger.isOfflineDownLoad = true;
                // When the bundle check returns true, asset bundle mode with no newest-manifest
                // record downloads the manifest first; any other case enters the seat directly.
                // When the check returns false, the lobby game object named after the upper-cased
                // game name runs its download callback, which then enters the seat.
                if (Need_DownLoad) {
                    if (UtilityConfig.GetGameSetting().e_DataLoadingMode == eLOADINGMODE.ASSET_BUNDLE && !AssetBundleManger.AssetBundleIsNewest.ContainsKey(sgData)) {
                        ResourceCenter.instance.StartCoroutine(AssetBundleManger.DownloadMainfastAndCheck(sgData, () => {
                            GameObject ui_LobbyGame = GameObject.Find(User.instance.GameName.ToUpper());
                            ui_LobbyGame.GetComponent<LobbyGame>().DownloadAB_Callback(null, (x) => OFFLINEKEEPDATA_SHOWSeatEnd(null));
                        }));
                    } else {
                        OFFLINEKEEPDATA_SHOWSeatEnd(null);
                    }

                } else {
                    GameObject ui_LobbyGame = GameObject.Find(User.instance.GameName.ToUpper());
                    ui_LobbyGame.GetComponent<LobbyGame>().DownloadAB_Callback(null, (x) => OFFLINEKEEPDATA_SHOWSeatEnd(null));
                }
            } else {

                string msg;
                // GiveUpGameName is set by ClickNoGiveUpKeepData just before its request, so this
                // picks the QUANOTRA-specific wording for that game.
                if (GiveUpGameName == "QUANOTRA") {
                    msg = StringTable_AMFConfig.instance.GetString(6010050);
                } else {
                    msg = StringTable_AMFConfig.instance.GetString(10008);
                }
                MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>(true);
                // OK on the result box runs the daily reward check with no delay.
                msgBox.ShowSystemWindow(msg, MessageBoxType.BOX_OK, (o) => { //禮品金提示
                    Run_DailyReward_Check();
                }, null, null, null, false, null,
                true, 7f, 548, true);
            }
        }
    }

    /// <summary>
    /// 被kick
    /// </summary>
    /// <param name="obj"></param>
    private void Receive_S_ACCOUNT_CHARACTER_KICK_BY_SERVER(object obj) {
        // A payload that is not numeric parses to 0 and is stored as kick status 0.
        int value = 0;
        int.TryParse(obj.ToString(), out value);
        User.instance.IsBeKick = (KickStatu)value;
    }

    /// <summary>
    /// 排行活動為開啟狀態
    /// </summary>
    /// <param name="obj"></param>
    public void Receive_S_RANK_START_BROADCAST(object obj) {
        // Sets the rank flag; only the old lobby layout has a button to show for it.
        if (!MainStageUI.isNewUIUX) {
            m_MainStageUI.m_MainstageItemControl.setIsOpen = true;
        }
        m_RANK_IS_ACTIVITY = true;
    }
    /// <summary>
    /// 修改返水時間
    /// </summary>
    /// <param name="obj"></param>
    private void Receive_S_REBATE_MODIFY_TIME(object obj) {
        // NextCheckRewardTime is set to the current game time.
        User.instance.userData.NextCheckRewardTime = User.instance.GameTime;
    }
    #endregion
    private void ClickSendGiftOpen(object obj) {
        // Opens the send gift UI; the argument is ignored.
        UIManager.instance.ShowUI<SendGiftUI>();
    }

    /// <summary>
    /// While a game is running, the refresh is deferred through a GameManager flag. Otherwise it
    /// flags the follow-up and sends the timeout check, whose reply runs
    /// Receive_S_GIFT_CHECK_TIME_OUT_RESPONSE and then UpdateSendGiftNotifyData2. A timeout sends
    /// the check again, with no retry limit.
    /// </summary>
    public void UpdateSendGiftNotifyData() {
        if (GameManager.instance.IsInGame()) {
            GameManager.instance.NeedDelayUpdateSGNotify = true;
            return;
        }
        m_bGiftNotifyRequest = true;
        MessageHandler.instance.send(MessageTypeID.C_GIFT_CHECK_TIME_OUT_REQUEST, MessageTypeID.S_GIFT_CHECK_TIME_OUT_RESPONSE, null, Receive_S_GIFT_CHECK_TIME_OUT_RESPONSE, UpdateSendGiftNotifyDataTimeoutCallback, false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_NONE);
    }

    private void UpdateSendGiftNotifyDataTimeoutCallback(object obj) {
        UpdateSendGiftNotifyData();
    }

    /// <summary>
    /// Sends the full notify request once per flag: the flag is cleared before sending, and a
    /// timeout sets it again and resends.
    /// </summary>
    public void UpdateSendGiftNotifyData2() {
        if (!m_bGiftNotifyRequest) return;

        m_bGiftNotifyRequest = false;
        MessageHandler.instance.send(MessageTypeID.C_GIFT_GET_ALL_NOTIFY_REQUEST, MessageTypeID.S_GIFT_GET_ALL_NOTIFY_RESPONSE, null, Receive_S_GIFT_GET_ALL_NOTIFY_RESPONSE, UpdateSendGiftNotifyDataTimeoutCallback2, false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_NONE);
    }

    private void UpdateSendGiftNotifyDataTimeoutCallback2(object obj) {
        m_bGiftNotifyRequest = true;
        UpdateSendGiftNotifyData2();
    }

    /// <summary>
    /// Rejoins the kept seat from m_dataKeepSeat without asking the player; used for reconnects.
    /// </summary>
    public void ReconnectIntoGame() {
        ReturnGame(m_dataKeepSeat);
    }

    /// <summary>
    /// Copies the kept seat into User and the current seat data, then asks the server to go back to
    /// it. Receive_S_PLAYER_MODIFY_OFFLINEKEEPDATA_RESPONSE handles the reply.
    /// </summary>
    private void ReturnGame(object obj) {
        SimpleKeepData keepdata = (SimpleKeepData)obj;
        User.instance.GameName = keepdata.game;
        User.instance.GameType = keepdata.halltype;

        User.instance.seatData.CurrentSeatData.setHalltype(keepdata.halltype);
        User.instance.seatData.CurrentSeatData.setMachineid(keepdata.machineid);
        User.instance.seatData.CurrentSeatData.setSeatId(keepdata.seatid);
        CPlayerModifyOfflineKeepDataRequest info = new CPlayerModifyOfflineKeepDataRequest();
        info.setData(keepdata);
        info.setGo(true);

        //進入遊戲座號
        MessageHandler.instance.send(MessageTypeID.C_PLAYER_MODIFY_OFFLINEKEEPDATA_REQUEST, MessageTypeID.S_PLAYER_MODIFY_OFFLINEKEEPDATA_RESPONSE, info, Receive_S_PLAYER_MODIFY_OFFLINEKEEPDATA_RESPONSE, null, false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_NONE);

        if (UIManager.instance.IsUIExistAndActive<DailyRewardUI>()) {
            UIManager.instance.HideUI<DailyRewardUI>();
        }
    }

    /// <summary>
    /// If the game list has an entry for the kept game whose icon value is 1, a box with string
    /// 1100003 is shown and no return is sent. Its OK and close both set the keep-seat flag and run
    /// ResumeGame again. Any other case returns to the seat.
    /// </summary>
    private void ClickYesReturnGame(object obj) {
        SimpleKeepData keepdata = (SimpleKeepData)obj;

        for (int i = 0; i < User.instance.GameList.Count; i++) {
            if (keepdata.game == User.instance.GameList[i].getGameType() && User.instance.GameList[i].getIcon() == 1) {
                MessageBoxUI.VoidDelegate returnToResume = (object o) => {
                    m_bKeepSeatReurn = true;
                    ResumeGame(m_bKeepSeatReurn);
                };
                MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>(true);
                string data = StringTable_AMFConfig.instance.GetString(1100003);
                msgBox.hideUI();
                msgBox.ShowSystemWindow(data, MessageBoxType.BOX_OK, returnToResume,
                    null, null, null, false, returnToResume,
                    true, 7f, 548, true);

                return;
            }
        }

        ReturnGame(obj);
    }

    /// <summary>
    /// Asks the server to drop the kept seat and remembers the game name for the result wording.
    /// </summary>
    private void ClickNoGiveUpKeepData(object obj) {
        SimpleKeepData keepdata = (SimpleKeepData)obj;
        CPlayerModifyOfflineKeepDataRequest info = new CPlayerModifyOfflineKeepDataRequest();
        GiveUpGameName = keepdata.game;
        info.setData(keepdata);
        info.setGo(false);

        MessageHandler.instance.send(MessageTypeID.C_PLAYER_MODIFY_OFFLINEKEEPDATA_REQUEST, MessageTypeID.S_PLAYER_MODIFY_OFFLINEKEEPDATA_RESPONSE, info, Receive_S_PLAYER_MODIFY_OFFLINEKEEPDATA_RESPONSE, null, false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_NONE);
    }

    /// <summary>
    /// Branches on m_bKeepSeatReurn and clears it first, so a later call without new keep data goes
    /// straight to the daily reward check.
    /// </summary>
    private void ResumeGame(bool isResume) {
        if (m_bKeepSeatReurn) {
            m_bKeepSeatReurn = false;
            MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>(true);
            msgBox.hideUI();
            string showstring = string.Empty;
            string gameName = string.Empty, specialHall = string.Empty;
            // MGDH uses its own text and continues to the hall switch below; every other game is
            // handled in the default branch, which returns.
            switch (m_dataKeepSeat.game) {
                case "MGDH":
                    showstring = StringTable_AMFConfig.instance.GetString(50020);
                    gameName = StringTable_AMFConfig.instance.GetString(50023);
                    break;
                default:
                    showstring = StringTable_AMFConfig.instance.GetString(42006);
                    gameName = BasicSetting_AMFConfig.instance.GetGameName(m_dataKeepSeat.game);
                    if (m_dataKeepSeat.game == "QUANOTRA") {
                        showstring = string.Format(StringTable_AMFConfig.instance.GetString(6010056), gameName);
                    } else {
                        // The general template takes the game name and machine id; QUANOTRA uses
                        // its own template with the name only.
                        showstring = string.Format(showstring, gameName, m_dataKeepSeat.machineid.ToString());
                    }
                    // KEEP seats return without asking. A reconnect goes straight back behind a
                    // full loading bar. Otherwise a two-button box offers to return
                    // (ClickYesReturnGame) or give up (ClickNoGiveUpKeepData), and both get
                    // m_dataKeepSeat.
                    if (m_dataKeepSeat.stat == (int)SimpleKeepStat.KEEP) {
                        if (UIManager.instance.IsUIExistAndActive<DailyRewardUI>()) {
                            UIManager.instance.HideUI<DailyRewardUI>();
                        }
                        ClickYesReturnGame(m_dataKeepSeat);
                    } else if (IsRecoonectIntoGame) {
                        UIManager.instance.GetUI<LoadingUI>(true).HandleProgress(1F);
                        UIManager.instance.ShowUI<LoadingUI>();
                        ReconnectIntoGame();
                        IsRecoonectIntoGame = false;
                    } else {
                        msgBox.ShowCustomWindow(showstring, MessageBoxType.BOX_Custom_2btn, StringTable_AMFConfig.instance.GetString(51019), StringTable_AMFConfig.instance.GetString(51020), null, new MessageBoxUI.VoidDelegate(ClickYesReturnGame),
                           new MessageBoxUI.VoidDelegate(ClickNoGiveUpKeepData), m_dataKeepSeat, false);
                    }
                    return;
            }
            // Hall label for the MGDH text; hall types other than these three leave it empty.
            switch (m_dataKeepSeat.halltype) {
                case "RICH": specialHall = StringTable_AMFConfig.instance.GetString(50026); break;
                case "NORMAL": specialHall = StringTable_AMFConfig.instance.GetString(50025); break;
                case "FREE": specialHall = StringTable_AMFConfig.instance.GetString(50024); break;
            }

            if (IsRecoonectIntoGame) {
                UIManager.instance.GetUI<LoadingUI>(true).HandleProgress(1F);
                UIManager.instance.ShowUI<LoadingUI>();
                ReconnectIntoGame();
                IsRecoonectIntoGame = false;
            } else {
                // The MGDH template gets the game name, the hall label and the machine id, in that
                // order.
                showstring = string.Format(showstring, gameName, specialHall, m_dataKeepSeat.machineid.ToString());
                msgBox.ShowCustomWindow(showstring, MessageBoxType.BOX_Custom_2btn, StringTable_AMFConfig.instance.GetString(51019), StringTable_AMFConfig.instance.GetString(51020), null, new MessageBoxUI.VoidDelegate(ClickYesReturnGame),
                          new MessageBoxUI.VoidDelegate(ClickNoGiveUpKeepData), m_dataKeepSeat, false);
            }
        } else {
            // With no kept seat, the lobby goes on to the daily reward check at once.
            Run_DailyReward_Check();
        }
    }

    #region UpdatePlayerAttribute
    /// <summary>
    /// Drops any kept balance update and unlocks the score.
    /// </summary>
    public static void ResetGameScore() {
        lockScore = false;
        lockAttrList = null;
    }
    /// <summary>
    /// Coroutine for a game's score step: it waits until a kept update exists, then applies it. It
    /// logs an error if nothing is kept yet but waits anyway. lockScore is left set; ResetGameScore
    /// clears it.
    /// </summary>
    public IEnumerator UpdatePlayerAttribute() {
        if (lockAttrList == null) Debug.LogError("看到這個代表封包有可能沒照順序分析");
        yield return new WaitWhile(() => lockAttrList == null);
        UpdatePlayerAttribute(lockAttrList);
    }
    /// <summary>
    /// Writes each known attribute id into userData, parsing by type, and skips unknown ids. The
    /// Convert calls throw on values that do not parse. Afterwards the lobby and player info UIs
    /// refresh if they exist.
    /// </summary>
    public void UpdatePlayerAttribute(List<UpdateAttribute> updateAttrList) {
        if(updateAttrList == null) Debug.LogError("updateAttrList == null");
        for (int i = 0; i < updateAttrList.Count; i++) {
            switch (updateAttrList[i].getId()) {
                case (int)ePlayerAttributeId.Money:
                    User.instance.userData.Money = CoinConversion.Parse(updateAttrList[i].getValue());
                    break;
                case (int)ePlayerAttributeId.TrialCoin:
                    User.instance.userData.TrialCoin = CoinConversion.Parse(updateAttrList[i].getValue());
                    break;
                case (int)ePlayerAttributeId.LuckyCoin:
                    User.instance.userData.LuckyCoin = CoinConversion.Parse(updateAttrList[i].getValue());
                    break;
                case (int)ePlayerAttributeId.Level:
                    // A level change also goes to GameLimitInfo, which then recomputes its state.
                    User.instance.userData.Level = Convert.ToInt32(updateAttrList[i].getValue());
                    InstanceMaker<GameLimitInfo>.Instance.m_simplePlayer.setLevel(Convert.ToInt32(updateAttrList[i].getValue()));
                    InstanceMaker<GameLimitInfo>.Instance.StateUpdate();
                    break;
                case (int)ePlayerAttributeId.TotalExp:
                    User.instance.userData.TotalExp = CoinConversion.Parse(updateAttrList[i].getValue());
                    break;
                case (int)ePlayerAttributeId.VIP:
                    User.instance.userData.VIP = Convert.ToInt32(updateAttrList[i].getValue());
                    break;
                case (int)ePlayerAttributeId.VIPExp:
                    User.instance.userData.VIPExp = Convert.ToInt64(updateAttrList[i].getValue());
                    break;
                case (int)ePlayerAttributeId.SilentExpireTime:
                    User.instance.userData.SilentExpireTime = Convert.ToInt64(updateAttrList[i].getValue());
                    break;
                case (int)ePlayerAttributeId.NickName:
                    User.instance.userData.NickName = updateAttrList[i].getValue();
                    break;
                case (int)ePlayerAttributeId.InviteCode:
                    User.instance.userData.InviteCode = updateAttrList[i].getValue();
                    break;
                // A crystal change also rebuilds the character backpack page.
                case (int)ePlayerAttributeId.Crystal:
                    User.instance.userData.Crystal = Convert.ToInt32(updateAttrList[i].getValue());
                    ItemBoxController.Instance.UpdateItemList(ItemBoxUI.PageType.CharacterBackpack);
                    break;
                case (int)ePlayerAttributeId.BanTalkTime:
                    User.instance.userData.BanTalkTime = Convert.ToInt64(updateAttrList[i].getValue());
                    break;
                case (int)ePlayerAttributeId.Verified:
                    User.instance.userData.Verified = Convert.ToBoolean(updateAttrList[i].getValue());
                    break;
                case (int)ePlayerAttributeId.CurrentExp:
                    User.instance.userData.CurrentExp = Convert.ToInt64(updateAttrList[i].getValue());
                    break;
                case (int)ePlayerAttributeId.ToNextLevelExp:
                    User.instance.userData.ToNextLevelExp = Convert.ToInt64(updateAttrList[i].getValue());
                    break;
                // A card change also pushes the new value to the lobby's card display.
                case (int)ePlayerAttributeId.Card:
                    User.instance.userData.Card = Convert.ToInt32(updateAttrList[i].getValue());
                    UIManager.instance.GetUI<MainStageUI>().SetCharacterCardShowData(User.instance.userData.Card);
                    break;
                case (int)ePlayerAttributeId.CashConsumption:
                    User.instance.userData.CashConsumption = updateAttrList[i].getValue();
                    break;
                case (int)ePlayerAttributeId.CashConsumptionRecord:
                    User.instance.userData.CashConsumptionRecord = updateAttrList[i].getValue();
                    break;
                case (int)ePlayerAttributeId.CardUpdateTime:
                    User.instance.userData.CardUpdateTime = Convert.ToInt64(updateAttrList[i].getValue());
                    break;
                case (int)ePlayerAttributeId.GoldConsumption:
                    User.instance.userData.GoldConsumption = updateAttrList[i].getValue();
                    break;
                case (int)ePlayerAttributeId.GoldConsumptionRecord:
                    User.instance.userData.GoldConsumptionRecord = updateAttrList[i].getValue();
                    break;
                case (int)ePlayerAttributeId.DailyLotteryConsumption:
                    User.instance.userData.DailyLotteryConsumption = updateAttrList[i].getValue();
                    break;
            }
        }
        // Both checks are needed, because m_MainStageUI can still be null when the UI does not
        // exist.
        if (UIManager.instance.IsUIExist<MainStageUI>() && m_MainStageUI != null) {
            m_MainStageUI.UpdatePlayerAttr();
        }
        if (UIManager.instance.IsUIExist<PlayerInfoUI>()) {
            PlayerInfoUI ui_PlayerInfo = UIManager.instance.GetUI<PlayerInfoUI>();
            ui_PlayerInfo.UpdatePlayerAttr();
        }
    }

    /// <summary>
    /// A balance update during a round waits for the game's score step: HALLOWEEN's and SANGO's hooks take
    /// it, the games with a kept update keep it (the bet debit they still apply at once), and the others'
    /// win is kept for UpdatePlayerAttribute() while the debit applies at once. Between rounds it applies at once.
    /// </summary>
    private void Switch_To_Game_UpdatePlayerAttribute(List<UpdateAttribute> list) {
        // The first active match wins, so the order of these checks decides which game takes the
        // update.
        UIManager ui = UIManager.instance;
        if (ui.IsUIExistAndActive<HalloweenUI>()) {
            ui.GetUI<HalloweenUI>().MoneyUpdateByBroadcase(list);
        } else if (ui.IsUIExistAndActive<SangoUI>()) {
            ui.GetUI<SangoUI>().MoneyUpdateByBroadcase(list);
        } else if (ui.IsUIExistAndActive<BallUI>()) {
            KeepForScore(ui.GetUI<BallUI>().waitDebit, list, ref ui.GetUI<BallUI>().m_dataScoreMoneyUpdate);
        } else if (ui.IsUIExistAndActive<FruitTrayUI>() && ui.GetUI<FruitTrayUI>().IsPlaying()) {
            KeepForScore(ui.GetUI<FruitTrayUI>().waitDebit, list, ref ui.GetUI<FruitTrayUI>().m_dataScoreMoneyUpdate);
        } else if (ui.IsUIExistAndActive<MagicUI>()) {
            KeepForScore(ui.GetUI<MagicUI>().waitDebit, list, ref ui.GetUI<MagicUI>().m_dataScoreMoneyUpdate);
        } else if (ui.IsUIExistAndActive<YzwzUI>()) {
            KeepForScore(ui.GetUI<YzwzUI>().waitDebit, list, ref ui.GetUI<YzwzUI>().m_dataScoreMoneyUpdate);
        } else if (ui.IsUIExistAndActive<LnsnUI>()) {
            KeepForScore(ui.GetUI<LnsnUI>().waitDebit, list, ref ui.GetUI<LnsnUI>().m_dataScoreMoneyUpdate);
        } else if (MainStageUI.GameInterface != null && MainStageUI.GameInterface.isPlaying() && !IsDebit(list)) {
            lockAttrList = list;
            lockScore = true;
        } else if (GlobalManager.itemCard is PachinSlotGameController pachinSlot && pachinSlot != null && pachinSlot.IsGameSpin()) {
            // PACHISLOT's win comes while its reels stand for the screen verify; its win step applies it.
            lockAttrList = list;
            lockScore = true;
        } else {
            // Between rounds, or with no game open, the update applies at once.
            UpdatePlayerAttribute(list);
        }
    }

    // A bet's debit (fewer coins than shown) shows at once, as the games' own hooks do with it (waitDebit).
    private static bool IsDebit(List<UpdateAttribute> list) {
        // Compares the update's Money with the balance now shown. With 1000 shown, an update of
        // 900 is a debit and returns true, while 1200 returns false. A list without Money is never
        // a debit.
        UpdateAttribute money = list.Find(a => a.getId() == (int)ePlayerAttributeId.Money);
        return money != null && CoinConversion.Parse(money.getValue()) < User.instance.userData.Money;
    }

    /// <summary>
    /// Applies the update at once if the game waits for debits or is not playing. Otherwise it
    /// stores the list in the game UI's field passed by ref, replacing any earlier kept list.
    /// </summary>
    private void KeepForScore(bool waitDebit, List<UpdateAttribute> list, ref List<UpdateAttribute> kept) {
        if (waitDebit || !MainStageUI.GameInterface.isPlaying()) UpdatePlayerAttribute(list);
        else kept = list;
    }
    #endregion

    /// <summary>
    /// Shows a forced bulletin pushed while the player is in the lobby.
    /// </summary>
    private void OnForciblyBulletin(object obj)
    {
        ForciblyBulletinInfo info = obj as ForciblyBulletinInfo;
        ForcedAnnouncementUI.Show(info.content);
    }

    /// <summary>
    /// The default string id is 9000016. The box's OK and a second callback slot both go back to
    /// login.
    /// </summary>
    void InitPlayerDataFail(int index = 9000016)
    {
        MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>(true);
        msgBox.ShowSystemWindow(StringTable_AMFConfig.instance.GetString(index), MessageBoxType.BOX_OK,
            new MessageBoxUI.VoidDelegate(MessageHandler.instance.ClickBackToLogin), null,
            new MessageBoxUI.VoidDelegate(MessageHandler.instance.ClickBackToLogin), null, false, null, true);
    }

    /// <summary>
    /// Runs callBack once the OpenID is known. A cached value calls it at once; otherwise the
    /// OpenID is requested and callBack runs only after a successful reply. Null or failing replies
    /// and timeouts never call it; a timeout hides the waiting UI and shows string 1901058.
    /// </summary>
    public void GetUserOpenID(Action callBack)
    {
        string OpenID = User.instance.OpenID;
        if (string.IsNullOrEmpty(OpenID))
        {
            MessageHandler.instance.send(
            MessageTypeID.C_GET_OP_ID_REQUEST, MessageTypeID.S_GET_OP_ID_RESPONSE, null,
            new VoidDelegate((object resObj) =>
            {
                SOPIDResponse cbObj = resObj as SOPIDResponse;
                if (cbObj == null)
                {
                    return;
                }

                int errorCode = cbObj.getErrorCode();
                if (MessageErrorCodeManager.instance.CheckReturnSucess(errorCode.ToString(), MessageBoxPos.Msg))
                {
                    User.instance.OpenID = cbObj.getOpID();
                    if (callBack != null) callBack();
                }
            }),
             new VoidDelegate((object timeObj) =>
             {
                 UIManager.instance.SetWaitingUIshow(false);
                 string _errorMessage = StringTable_AMFConfig.instance.GetString(1901058);
                 MessageBoxUI msgBox = UIManager.instance.GetUI<MessageBoxUI>(true);
                 msgBox.ShowSystemWindow(_errorMessage, MessageBoxType.BOX_OK,
                      null,null, null,null, false,null,
                      true, 7f, 548, true);
             }), false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_NONE);
        }
        else
        {
            if (callBack != null) callBack();
        }


    }

    /// <summary>
    /// 接收服務器告知客戶端需要 做的訊息槽
    /// </summary>
    /// <param name="obj"></param>
    public void Receive_S_SERVER_ALERT_MESSAGE(object obj)
    {
        // Passes the reply's alert infos to ServerAlertMessageService.
        SServerAlertMessage response = obj as SServerAlertMessage;
        ServerAlertMessageService.SetAlertMessageInfo(response.getInfos());
    }

    //每日摸彩展示
    public void Receive_S_DAILY_LOTTERY_INFOS(object obj) {
        // Shows a line for tickets gained and adds them to the local count; a null or failing
        // reply changes nothing.
        SDailyLotteryDataResponse response = obj as SDailyLotteryDataResponse;
        if (response == null) return;
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg)) {
            return;
        }
        /* 每日摸彩獲得成功，顯示[本期/下期][摸彩總量][下注/充值]摸彩券 */

        string t_Period = string.Empty;
        // Any period other than NEXT, including unknown values, gets the current-period label.
        switch ((LotteryType)(response.getLotteryPeriod())) {
            case LotteryType.CURRENT:
            default:
                t_Period = StringTable_AMFConfig.instance.GetString(60200718);
                break;
            case LotteryType.NEXT:
                t_Period = StringTable_AMFConfig.instance.GetString(60200719);
                break;
        }
        string t_TypeName = string.Empty;

        switch ((LotteryActionStatus)(response.getLotteryType())) {
            case LotteryActionStatus.BET:
                t_TypeName = StringTable_AMFConfig.instance.GetString(60200634);
                break;
            case LotteryActionStatus.DAILY:
                t_TypeName = StringTable_AMFConfig.instance.GetString(60200632);
                break;
            default:
                t_TypeName = StringTable_AMFConfig.instance.GetString(60200635);
                break;
        }

        // The type template takes the period label and the ticket count.
        string msg = string.Format(t_TypeName,
            t_Period,
            response.getLotteryCount());

       
        UIManager.instance.GetUI<MessageLineUI>(true).MessagLineShow(msg, true);
        //增加獲得摸彩卷
        User.instance.userData.LotteryCount += response.getLotteryCount();
    }
    //中獎名單
    public void Receive_S_NOTIFY_LUCKY_LOTTERY_PLAYER_RESPONSE(object obj) {
        // Ignores notices with an empty or null award list. Otherwise it stores the list for
        // LotteryController, queues the award animation and updates the money list.
        SendLuckyLotteryNotifyMessage response = obj as SendLuckyLotteryNotifyMessage;

        if (response == null) return;
        //動畫播送
        if (response.lotteryAwardContentlList == null || response.lotteryAwardContentlList.Count == 0) {
            Debuger.LogError("lotteryAwardContentlList is null");
            return;
        }
        LotteryController.lotteryAwardContentlList = response.lotteryAwardContentlList;
        ItemAnimUI ui_itemAnim = UIManager.instance.GetUI<ItemAnimUI>();
        ui_itemAnim.AddLotteryAnimationEvent(response.item);
        LotteryController.Instance.UpdatelotteryMoneyList(response.item);
    }
    //恭喜中獎公告
    public void Receive_S_NOTIFY_LUCKY_LOTTERY_LIST_RESPONSE(object obj) {
        // Adds a winner line to the lottery list and starts the lottery button when the list gets
        // its first line.
        LotteryActivityLuckyListMessage response = obj as LotteryActivityLuckyListMessage;
        if (response == null) return;
        string winStr = string.Empty;

        // A reply without a winner adds the placeholder line only in debug-log builds. Without
        // debug logging, such a reply is ignored.
        if (response.luckyItem == null) {
            if (UtilityConfig.GetGameSetting().Debuglog) {
                winStr = StringTable_AMFConfig.instance.GetString(60200747);
                LotteryController.AddList(winStr);
            }
            return;
           
        }

        //需要暱稱和下注量
        string winName = User.NickNameFormat(response.luckyItem.getName(), "#83e0f1", 20);
        winStr = string.Format(StringTable_AMFConfig.instance.GetString(60200609), winName, response.luckyItem.getMoney(), response.luckyItem.getLotterNumber());
        LotteryController.AddList(winStr);
        // Only the line that makes winList hold exactly one entry switches the lottery button to
        // playing; later lines are just queued.
        if (LotteryController.winList.Count == 1) {
            m_MainStageUI.SetLotteryBtnPlaying(true);
        }
    }
    //開獎/結束
    public void Receive_S_START_END_LOTTERY_ACTIVITY(object obj) {
        // The payload is a bool, true for start and false for end, and the matching line is added.
        // On end, LotteryUI is created if the controller does not exist yet, and the controller
        // asks for the player's lottery details. The button's playing state follows the status.
        bool status = (bool)obj;
        string winStr = status ? StringTable_AMFConfig.instance.GetString(60200754) : StringTable_AMFConfig.instance.GetString(60200755);
        LotteryController.AddList(winStr);
        Debuger.LogError("摸彩券活動狀態 : " + status);
        if (!status) {
            if (LotteryController.Instance == null) {
                UIManager.instance.GetUI<LotteryUI>(true);
            }
            LotteryController.Instance.GET_LOTTERY_PLAYER();
        }
        m_MainStageUI.SetLotteryBtnPlaying(status);
    }
}
