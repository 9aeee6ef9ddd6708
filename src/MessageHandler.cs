/*
 * Sends socket requests, tracks a per-request timeout for each, routes responses to callbacks, and
 * watches the connection so it can show disconnect dialogs and run teardown or reconnect. Every
 * send overload first requires a connected socket with the key change completed. It then records a
 * TimeoutCallbackData under the send id, can add a waiting-UI entry, can register response
 * listeners on the shared MessageReceive, and passes the packet to MessageAction. Update drives
 * everything on the main thread each frame: it counts timeouts down, dequeues received messages,
 * then checks the connection. The timeout dictionary and WaitingUI.WaittingUI_List are shared
 * state guarded by locks, and every teardown path clears both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

/// <summary>
/// MonoBehaviour whose first Awake becomes the singleton; the socket manager, receiver and
/// disconnect/reconnect flags are static, so they outlive any one instance.
/// </summary>
public class MessageHandler : MonoBehaviour 
{
    private static MessageHandler m_instance = null;

    #region "TimeoutCbHandle"
    /// <summary>
    /// One pending request's timeout record, keyed in m_dicMsgTimeoutCB by the send id and counted
    /// down frame by frame in TimeoutCallbackCheck.
    /// </summary>
    private class TimeoutCallbackData
    {
        public VoidDelegate m_cb;
        public object m_objParam;
        public float m_fSecond;
        public MessageTypeID m_idSend;
        public MessageTypeID m_idReceive;
        public DateTime m_dtCreateClassTime;
        public TimeoutState m_bTimeoutState;

        public TimeoutCallbackData(VoidDelegate callback, object param = null, float countdownSec = 0.0f, MessageTypeID idSend = MessageTypeID.NONE, MessageTypeID idReceive = MessageTypeID.NONE, TimeoutState timeoutState = TimeoutState.TIMEOUT_NONE)
        {
            this.m_cb = callback;
            this.m_objParam = param;
            // A countdown of exactly 0 means "use the default", so UtilityConfig.SOCKET_TIMEOUT
            // applies; any other value, including a negative one, is kept as given, and a negative
            // value expires on the next check.
            this.m_fSecond = (countdownSec != 0.0f) ? countdownSec : UtilityConfig.SOCKET_TIMEOUT;
            this.m_idSend = idSend;
            this.m_idReceive = idReceive;
            // The creation time is only used in the error-code text that TimeoutCallbackCheck
            // writes when this entry expires.
            this.m_dtCreateClassTime = User.instance.Game2ServerTime;
            this.m_bTimeoutState = timeoutState;
        }
    }

    /// <summary>
    /// Typed wrapper over Send, so a coroutine can read the response without casting it.
    /// </summary>
    public class Send<T> : Send
    {
        /// <summary>
        /// Hides the base result and casts it to T; a wrong type throws InvalidCastException, and a
        /// null result (failed send or timeout) throws if T is a value type.
        /// </summary>
        public new T result { get { return (T)base.result; } }
        public Send(MessageTypeID msgTypeIDSend, MessageTypeID msgTypeIDReceive, object message, bool needShowWaitUI = false, ModuleIDType mid = ModuleIDType.DYNAMIC, string gameTypeMID = "", TimeoutState timeoutState = TimeoutState.TIMEOUT_NONE, float timeout = 0f) : base(msgTypeIDSend, msgTypeIDReceive, message, needShowWaitUI, mid, gameTypeMID, timeoutState, timeout) { }
        public Send(MessageTypeID msgTypeIDSend, object message, bool needShowWaitUI = false, ModuleIDType mid = ModuleIDType.DYNAMIC, string gameTypeMID = "", TimeoutState timeoutState = TimeoutState.TIMEOUT_NONE, float timeout = 0f) : base(msgTypeIDSend, message, needShowWaitUI, mid, gameTypeMID, timeoutState, timeout) { }
    }
    /// <summary>
    /// Yield instruction that sends a request on its first keepWaiting poll and keeps the coroutine
    /// suspended until a response or a timeout arrives.
    /// </summary>
    public class Send : CustomYieldInstruction
    {
        /// <summary>
        /// received and start form a small state machine: start arms the next send, and received
        /// ends the wait and re-arms start, so one instance can be yielded again to resend.
        /// </summary>
        bool received = false;
        bool start = true;
        MessageTypeID msgTypeIDSend, msgTypeIDReceive;
        object message;
        bool needShowWaitUI ;
        ModuleIDType mid;
        string gameTypeMID = string.Empty;
        TimeoutState timeoutState;
        float timeout;

        public Send(MessageTypeID msgTypeIDSend, MessageTypeID msgTypeIDReceive, object message = null, bool needShowWaitUI = false, ModuleIDType mid = ModuleIDType.DYNAMIC, string gameTypeMID = "", TimeoutState timeoutState = TimeoutState.TIMEOUT_NONE, float timeout = 0f)
        {
            this.msgTypeIDSend = msgTypeIDSend;
            this.msgTypeIDReceive = msgTypeIDReceive;
            this.message = message;
            this.needShowWaitUI = needShowWaitUI;
            this.mid = mid;
            this.gameTypeMID = gameTypeMID;
            this.timeoutState = timeoutState;
            this.timeout = timeout;
        }

        /// <summary>
        /// The receive id is derived from the send id by int.Parse of CommonFunc.GetStringValue, so
        /// a send id whose value does not parse throws FormatException here, before anything is
        /// sent.
        /// </summary>
        public Send(MessageTypeID msgTypeIDSend, object message = null, bool needShowWaitUI = false, ModuleIDType mid = ModuleIDType.DYNAMIC, string gameTypeMID = "", TimeoutState timeoutState = TimeoutState.TIMEOUT_NONE, float timeout = 0f)
            : this(msgTypeIDSend, (MessageTypeID)int.Parse(CommonFunc.GetStringValue(msgTypeIDSend)), message, needShowWaitUI, mid, gameTypeMID, timeoutState, timeout) { }
        
        public object result { get; private set; }
        /// <summary>
        /// Same cast as Send&lt;T&gt;.result, chosen per call instead of per type.
        /// </summary>
        public T GetResult<T>() { return (T)result; }
        /// <summary>
        /// Unity polls this every frame while a coroutine yields the object; returning false
        /// resumes the coroutine.
        /// </summary>
        public override bool keepWaiting
        {
            get
            {
                // First poll after construction or after a finished wait: clear the last result
                // and fire the request.
                if (start)
                {
                    start = false;
                    received = false;
                    result = null;
                    // Uses the overload that takes a receive id and a response callback. The
                    // success lambda stores the response, and the timeout lambda stores null, so
                    // both end the wait. The response listener is only registered when the receive
                    // id is not NONE.
                    bool sent = MessageHandler.instance.send(msgTypeIDSend, msgTypeIDReceive, message,
                        r =>
                        {
                            result = r;
                            received = true;
                        },
                        r =>
                        {
                            result = null;
                            received = true;
                        }, needShowWaitUI, mid, gameTypeMID, timeoutState, timeout);
                    // When send refuses because the socket is down, the wait ends at once with a
                    // null result instead of hanging.
                    if (!sent)
                        received = true;
                }
                // Re-arm so the next yield of this same object sends the request again.
                if (received)
                    start = true;
                return !received;
            }
        }
    }

    // 每一個timeout callback都會記錄建立時間
    private Dictionary<MessageTypeID, TimeoutCallbackData> m_dicMsgTimeoutCB = new Dictionary<MessageTypeID, TimeoutCallbackData>();
    #endregion

    /// <summary>
    /// Created lazily by SocketConnectServer and reused on later connects.
    /// </summary>
    private static NetSocketManager m_netSocketInstance;
    /// <summary>
    /// Shared receiver: listeners are added by the send overloads, messages are drained in Update,
    /// and listeners are cleared on disconnect or on a timeout that returns to login or lobby.
    /// </summary>
    private static MessageReceive m_messageReceive;

    private static float m_fConnectCheckTimer = 0;
    /// <summary>
    /// Set when ConnectCheck has shown a disconnect dialog; while that dialog is active, later
    /// checks return early. The ClickOk handlers clear it.
    /// </summary>
    private static bool m_bIsDisconnect = false;

    /// <summary>
    /// m_bIsReconnect and m_RecoonectGUID are set together in SocketRecoonectIntoLobby and cleared
    /// together when Reconnect gives up; the GUID lets later code compare against the user who was
    /// connected.
    /// </summary>
    private static bool m_bIsReconnect = false;
    private static GUID m_RecoonectGUID;// 上一個使用者GUID
    /// <summary>
    /// When true, login-stage disconnects show no dialog.
    /// </summary>
    public bool m_IsDLAB = false;
    public bool IsTimeoutEnable = true;
    public bool IsDisconnect
    {
        get { return m_bIsDisconnect; }
    }

    public bool IsReconnect
    {
        get { return m_bIsReconnect; }
        set { m_bIsReconnect = value; }
    }

    public GUID ReconnectGUID
    {
        get { return m_RecoonectGUID; }
    }
    /**單例*/
    public static MessageHandler instance
    {
        get
        {
            // Null until the first MessageHandler's Awake runs; any static helper below that goes
            // through instance needs that to have happened.
            return m_instance;
        }
    }

   
    //-------------------------------------------------
    // 初始化
    //-------------------------------------------------
    void Awake()
    {
        // Only the first instance is kept as the singleton; a later one still runs Update but does
        // not replace it.
        if (m_instance == null)
        {
            m_instance = this;
        }

        // 用來接Socket的data
        if (m_messageReceive == null)
        {
            // The receiver is static and created once, so every instance shares it.
            m_messageReceive = new MessageReceive();
        }
        // Hooks the game-event response handler to server responses; this runs on every Awake, so
        // each instance adds one more subscription.
        NetAsync.serverResponse += GameEventManger.instance.ResponseCallback;
    }

    /// <summary>
    /// Timeouts are processed before the receive queue is drained, so a response dequeued in the
    /// same frame that its timer reaches zero arrives after the timeout has already fired and
    /// removed the entry.
    /// </summary>
    void Update()
    {
        TimeoutCallbackCheck();
        m_messageReceive.MessageDequeue();
        this.ConnectCheck();
    }
    /// <summary>
    /// Used as both the number of one-second waits for the login stage and the number of reconnect
    /// attempts in Reconnect.
    /// </summary>
    public int tryReconnectCount = 5;
    private int _ReconnectCount = 0;

    /// <summary>
    /// Full session teardown: it drops listeners, pending timeouts and waiting-UI entries, hotkeys,
    /// user data and UI, disconnects the socket, shows a LoadingUI and changes to the login stage
    /// with the current stage packed into the parameter.
    /// </summary>
    public void SocketDisconnect_Form_EverySTAGE(string log, ChangeStageParamater.Value changeStageParamaterValue = ChangeStageParamater.Value.NONE)
    {
        Debuger.LogWarning("==========================");
        Debuger.LogWarning(log);
        Debuger.LogWarning("==========================");
        // 移除EventListener(要在MessageAction.Disconnect前做)
        m_messageReceive.removeAllEventListener();
        // Game-event listeners are dropped together with the socket listeners, so no handler runs
        // on the session being torn down.
        GameEventManger.instance.removeAllEventListener();

        // Pending timeouts are discarded so none fires a dialog after teardown.
        lock (m_dicMsgTimeoutCB)
        {
            m_dicMsgTimeoutCB.Clear();
        }
        lock (WaitingUI.WaittingUI_List)
        {
            WaitingUI.WaittingUI_List.Clear();
        }

        // Hotkey bindings registered by UI and games are reset so that stale handlers from the old
        // session stay unbound.
        HotKeyManager.Escmanger.Clear();
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
        HotKeyManager.MainHotKey[HotKeyManager.HotKey.Tab] = null;
        HotKeyManager.MainHotKey[HotKeyManager.HotKey.KeyC] = null;
        HotKeyManager.MainHotKey[HotKeyManager.HotKey.KeyL] = null;
        HotKeyManager.HotkeyObjList.Clear();
        HotKeyManager.TextInput = false;
        HotKeyManager.MsgEsc = false;//訊息框開啟時 不接收esc

        if (LotteryController.winList != null)
        {
            LotteryController.winList.Clear();
        }

        // Audio, user data, game state and downloads are released before the UI objects are
        // unloaded.
        AudioDataControler.Instance.UnLoadAudio();
        
        User.instance.Clear_User_Instance();
        MainStageUI.GameInterface = null;

        //切換使用者時 登出FB
        FacebookController.Instance.ClearUserData();
        GameManager.instance.ResetGame();
        
        AudioManager.instance.Close_BGM_And_AMB_Sound();

        //清理下載任務
        InstanceMaker<AssetBundleManger>.Instance.CleanDownloadABQueue();

        // UI objects are unloaded before the socket is disconnected and before the LoadingUI is
        // shown, so the loading screen is not removed with the rest.
        UIManager.instance.unloadAllUIGObj();
        // 斷開Server的Socket
        MessageAction.Disconnect();

        // 顯示LoadingUI
        var loadingUI = UIManager.instance.ShowUI<LoadingUI>();
        // The progress bar is reset to 0 for the stage change that follows.
        loadingUI.Loadingtips("Loading...");
        loadingUI.HandleProgress(0.0f);

        // The stage being left is read before changeStage, because the parameter reports where the
        // teardown started.
        StageType nowStageType = StageManager.instance.getNowStageType();
        ChangeStageParamater param = new ChangeStageParamater(nowStageType,changeStageParamaterValue);
        StageManager.instance.changeStage(StageType.STAGE_LOGIN, param);
    }

    /// <summary>
    /// Tears down the session and then starts the Reconnect coroutine, with the same steps as
    /// SocketRecoonectIntoLobby but without setting the reconnect flags.
    /// </summary>
    public void SockerDisconnect_For_CharacterList()
    {
        string objText = StringTable_AMFConfig.instance.GetString(8000246);//AA0003
        this.SocketDisconnect_Form_EverySTAGE("messageHandler SockerDisconnect_For_CharacterList",ChangeStageParamater.Value.OPEN_LOADINGUI);
        StartCoroutine(Reconnect());
    }
    /// <summary>
    /// Marks the teardown as a reconnect of the current user and then runs the same teardown and
    /// Reconnect coroutine.
    /// </summary>
    public void SocketRecoonectIntoLobby()
    {
        // Captured before teardown, because SocketDisconnect_Form_EverySTAGE clears the user
        // instance.
        m_RecoonectGUID = User.instance.guid;//用來判斷是否為同個使用者
        m_bIsReconnect = true;
        string objText = StringTable_AMFConfig.instance.GetString(8000246);//AA0003
        this.SocketDisconnect_Form_EverySTAGE("Message Handler SocketRecoonectIntoLobby",ChangeStageParamater.Value.OPEN_LOADINGUI);
        StartCoroutine(Reconnect());
    }

    /// <summary>
    /// Two phases, one second apart per step. First it waits for the stage to reach login, then it
    /// tries MessageAction.Reconnect up to tryReconnectCount times.
    /// </summary>
    IEnumerator Reconnect()
    {
        // One WaitForSeconds is reused for every step instead of allocating one per loop.
        var waitaSwcaond = new WaitForSeconds(1.0f);
        int i = 0;

        // Phase one trace with tryReconnectCount 5: checks run at 0,1,2,3,4,5 seconds with counts
        // 1 to 6, and if the stage is still not login at the sixth check (6 > 5) an error box is
        // shown and the coroutine ends.
        _ReconnectCount = 0;
        while (StageManager.instance.getNowStageType() != StageType.STAGE_LOGIN)//當Message_Handler的reset完成經過Game_Handler回到login stage，Message_Handler回到login
        {
            ++_ReconnectCount;
            // Giving up clears both reconnect flags so later code does not treat the next login as
            // a reconnect.
            if (_ReconnectCount > tryReconnectCount)// 斷線重連時跳出錯誤提示
            {
                m_RecoonectGUID = null;
                m_bIsReconnect = false;
                string objText = StringTable_AMFConfig.instance.GetString(8000083);//GG0001

                // Both the OK button and the close callback route to ClickOkBackToLogin, a full
                // teardown to login.
                var window = UIManager.instance.GetUI<MessageBoxUI>(true);
                window.ShowSystemWindow(objText, MessageBoxType.BOX_OK, this.ClickOkBackToLogin, null, null, null
                , false, this.ClickOkBackToLogin, true, 7.0F, 548, true);
                yield break;
            }
            yield return waitaSwcaond;
        }

        // A successful Reconnect exits and leaves the reconnect flags set; with tryReconnectCount
        // 0 this loop is skipped and the flags are cleared at once.
        for (i = 0; i < tryReconnectCount; i++)
        {
            //socket斷開時每一秒重連一次
            if (MessageAction.Reconnect())
            {
                yield break;
            }
            yield return waitaSwcaond;
        }
        // Every attempt failed, so the session counts as new from here on.
        m_RecoonectGUID = null;
        m_bIsReconnect = false;
    }
    /// <summary>
    /// 收到login的回應後，做連線的動作
    /// </summary>
    public void SocketConnectServer()
    {
        // Pending timeouts and waiting-UI entries from any earlier connection are dropped before
        // connecting.
        lock (m_dicMsgTimeoutCB)
        {
            m_dicMsgTimeoutCB.Clear();
        }

        lock (WaitingUI.WaittingUI_List)
        {
            WaitingUI.WaittingUI_List.Clear();
        }

        // First call constructs the socket manager; later calls restart its client on the same
        // object.
        if (m_netSocketInstance == null)
        {
            m_netSocketInstance = new NetSocketManager(this);
        }
        else
        {
            m_netSocketInstance.StartClient();
        }
    }

    /// <summary>
    /// send 自行賦予MODULE ID
    /// </summary>
    /// <param name="msgTypeID"></param>
    /// <param name="message"></param>
    /// <param name="timeoutCB"></param>
    /// <param name="needShowWaitUI"></param>
    /// <param name="mid"></param>
    public bool send(MessageTypeID msgTypeID, object message = null, VoidDelegate timeoutCB = null, bool needShowWaitUI = false, ModuleIDType mid = ModuleIDType.DYNAMIC, TimeoutState timeoutState = TimeoutState.TIMEOUT_NONE, float timeout = 0f)
    {
        // Both conditions must hold; otherwise nothing is recorded or sent, an error is logged and
        // false is returned.
        if (MessageAction.IsConnected() && MessageAction.IsKeyChangeCompleted())
        {
            //轉換成int進行運算
            if (!IsIndependentMsg(msgTypeID))
            {
                // Only the first pending send of an id is recorded; a repeat while it is pending
                // keeps the old timer. For example, sending at 0 s with a 10 s timeout and again
                // at 5 s still expires at 10 s.
                lock (m_dicMsgTimeoutCB)
                {
                    if (m_dicMsgTimeoutCB.ContainsKey(msgTypeID) == false)
                    {
                        m_dicMsgTimeoutCB.Add(msgTypeID, new TimeoutCallbackData(timeoutCB, message, timeout, msgTypeID, MessageTypeID.NONE, timeoutState));
                    }
                }

                // A waiting-UI entry is added only when requested and when WaitingUI.always_show
                // is off, once per id.
                lock (WaitingUI.WaittingUI_List)
                {
                    if (!WaitingUI.WaittingUI_List.ContainsKey(msgTypeID) && needShowWaitUI && !WaitingUI.always_show)
                    {
                        WaitingUI.WaittingUI_List.Add(msgTypeID, string.Empty);
                    }
                }
            }

            // The packet goes out even when the timeout entry already existed.
            messageSend(msgTypeID, message, mid);

            return true;
        }
        else
        {
            Debuger.LogError("Socket connect failed!!");
            return false;
        }
    }

    /// <summary>
    /// send 依照訊息類型auto取得MODULE ID
    /// </summary>
    /// <param name="messageTypeID"></param>
    /// <param name="interceptID"></param>
    /// <param name="data"></param>
    /// <param name="responseDelegate"></param>
    /// <param name="timeoutDelegate"></param>
    /// <param name="needWaiting"></param>
    /// <param name="moduleID">Broadcast不需要，送GameType時需設置gametypeMid(GameMid)</param>
    public bool send(MessageTypeID messageTypeID, MessageTypeID interceptID, object data, VoidDelegate responseDelegate = null, VoidDelegate timeoutDelegate = null, bool needWaiting = false, ModuleIDType moduleID = ModuleIDType.DYNAMIC, string mess = "", TimeoutState timeoutState = TimeoutState.TIMEOUT_NONE, float serverCheckTime = 0f)
    {
        // Same connection gate as the other overloads; a false return means no listener, timeout
        // entry or packet was created.
        if (MessageAction.IsConnected() && MessageAction.IsKeyChangeCompleted())
        {
            //轉換成int進行運算
            if (!IsIndependentMsg(messageTypeID))
            {
                // The entry also keeps the receive id.
                lock (m_dicMsgTimeoutCB)
                {
                    if (m_dicMsgTimeoutCB.ContainsKey(messageTypeID) == false)
                    {
                        m_dicMsgTimeoutCB.Add(messageTypeID, new TimeoutCallbackData(timeoutDelegate, data, serverCheckTime, messageTypeID, interceptID, timeoutState));
                    }
                }

                lock (WaitingUI.WaittingUI_List)
                {
                    if (!WaitingUI.WaittingUI_List.ContainsKey(messageTypeID) && needWaiting && !WaitingUI.always_show)
                    {
                        WaitingUI.WaittingUI_List.Add(messageTypeID, string.Empty);
                    }
                }
            }


            // With NONE as the intercept id, no response listener is registered, so only the
            // timeout or some other listener can complete the request.
            if (interceptID != MessageTypeID.NONE)
            {
                // The listener is keyed by both send and receive id, so the receiver can match the
                // response to this request.
                m_messageReceive.addEventListener(messageTypeID, interceptID, responseDelegate);
            }
            messageSend(messageTypeID, data, moduleID, mess);

            return true;
        }
        else
        {
            Debuger.LogError("Socket connect failed!!");
            return false;
        }
    }


    /// <summary>
    /// 讓GAME可以傳送多個訊息但註冊一個timeout回呼
    /// </summary>
    /// <param name="msgTypeIDSend"></param>
    /// <param name="msgTypeIDReceive"></param>
    /// <param name="message"></param>
    /// <param name="ReceiveCallback"></param>
    /// <param name="TimeoutCallback"></param>
    /// <param name="needShowWaitUI"></param>
    /// <param name="gameTypeMID">Broadcast不需要，送GameType時需設置gametypeMid(GameMid)</param>
    public bool send(MessageTypeID msgTypeIDSend, MessageTypeID[] msgTypeIDReceive, object message, VoidDelegate[] ReceiveCallback = null, VoidDelegate TimeoutCallback = null, bool needShowWaitUI = false, ModuleIDType mid = ModuleIDType.DYNAMIC, string gameTypeMID = "", TimeoutState timeoutState = TimeoutState.TIMEOUT_NONE, float timeout = 0f)
    {
        // Lets one send wait for several reply types while keeping a single timeout entry under
        // the send id.
        if (MessageAction.IsConnected() && MessageAction.IsKeyChangeCompleted())
        {
            //轉換成int進行運算
            if (!IsIndependentMsg(msgTypeIDSend))
            {
                lock (m_dicMsgTimeoutCB)
                {
                    if (m_dicMsgTimeoutCB.ContainsKey(msgTypeIDSend) == false)
                    {
                        // Unlike the other overloads, this entry stores NONE for both the send and
                        // receive ids; only the dictionary key carries the send id.
                        m_dicMsgTimeoutCB.Add(msgTypeIDSend, new TimeoutCallbackData(TimeoutCallback, message, timeout, MessageTypeID.NONE, MessageTypeID.NONE, timeoutState));
                    }
                }

                lock (WaitingUI.WaittingUI_List)
                {
                    if (!WaitingUI.WaittingUI_List.ContainsKey(msgTypeIDSend) && needShowWaitUI && !WaitingUI.always_show)
                    {
                        WaitingUI.WaittingUI_List.Add(msgTypeIDSend, string.Empty);
                    }
                }
            }

            // ReceiveCallback is indexed in parallel with msgTypeIDReceive, so it must be non-null
            // and at least as long; otherwise this loop throws partway through, after the timeout
            // entry is recorded and before anything is sent.
            if (msgTypeIDReceive != null)
            {
                for (int index = 0; index < msgTypeIDReceive.Length; index++)
                {
                    m_messageReceive.addEventListener(msgTypeIDSend, msgTypeIDReceive[index], ReceiveCallback[index]);
                }
            }
            messageSend(msgTypeIDSend, message, mid, gameTypeMID);

            return true;
        }
        else
        {
            Debuger.LogError("Socket connect failed!!");
            return false;
        }
    }

    /// <summary>
    /// Broadcast listeners go through a separate update call on the receiver instead of
    /// addEventListener, since no request is sent.
    /// </summary>
    public void AddBoradcastListener(MessageTypeID msgTypeIDReceive, VoidDelegate ReceiveCallback)
    {
        m_messageReceive.UpdateEventListenerForBroadcast(msgTypeIDReceive, ReceiveCallback);
    }

    /// <summary>
    /// The false flag removes a broadcast listener; RemoveReceiveCallback passes true for response
    /// listeners.
    /// </summary>
    public void RemoveBoradcastListener(MessageTypeID msgTypeIDReceive)
    {
        m_messageReceive.removeEventListener(msgTypeIDReceive, false);
    }

    public void RemoveReceiveCallback(MessageTypeID msgTypeIDReceive)
    {
        m_messageReceive.removeEventListener(msgTypeIDReceive, true);
    }


    // for game type only
    public void sendByGameType(MessageTypeID msgTypeID, object message, string gameTypeMID, ModuleIDType mid = ModuleIDType.GAME_TYPE_ONLY, VoidDelegate timeoutCB = null, bool needShowWaitUI = false, TimeoutState timeoutState = TimeoutState.TIMEOUT_NONE, float timeout = 0f)
    {
        // Same as the first send overload but routes with a game-type module id; it returns
        // nothing, so the caller cannot tell whether the socket refused.
        if (MessageAction.IsConnected() && MessageAction.IsKeyChangeCompleted())
        {
            //轉換成int進行運算
            if (!IsIndependentMsg(msgTypeID))
            {
                lock (m_dicMsgTimeoutCB)
                {
                    if (m_dicMsgTimeoutCB.ContainsKey(msgTypeID) == false)
                    {
                        m_dicMsgTimeoutCB.Add(msgTypeID, new TimeoutCallbackData(timeoutCB, message, timeout, msgTypeID, MessageTypeID.NONE, timeoutState));
                    }
                }

                lock (WaitingUI.WaittingUI_List)
                {
                    if (!WaitingUI.WaittingUI_List.ContainsKey(msgTypeID) && needShowWaitUI && !WaitingUI.always_show)
                    {
                        WaitingUI.WaittingUI_List.Add(msgTypeID, string.Empty);
                    }
                }
            }

            messageSend(msgTypeID, message, mid, gameTypeMID);
        }
        else
        {
            Debuger.LogError("Socket connect failed!!");
        }
    }

    /// <summary>
    /// An id counts as independent when the string CommonFunc.GetStringValue gives for it parses to
    /// the id's own numeric value. Independent ids get no timeout entry or waiting UI.
    /// </summary>
    bool IsIndependentMsg(MessageTypeID msgTypeID)
    {
        int idInt = 0;
        // A failed parse leaves idInt at 0, so such an id counts as independent only if its own
        // numeric value is 0.
        int.TryParse(CommonFunc.GetStringValue(msgTypeID), out idInt);

        if (idInt == (int)msgTypeID)
        {
            return true;
        }

        return false;
    }

    //-------------------------------------------------
    // 當取得資料後一並取消等待的動畫
    //-------------------------------------------------
    public void RemoveTimeoutCB(MessageTypeID mode)
    {
        // The key removed is the id parsed from CommonFunc.GetStringValue(mode), not mode itself;
        // if the parse fails, key 0 is removed. RemoveTimeoutCallbackBySendID is the variant that
        // removes by the given id.
        int idInt = 0;
        int.TryParse(CommonFunc.GetStringValue(mode), out idInt);

        // ContainsKey before Remove; removing a missing key is simply a no-op, so calling this
        // twice is harmless.
        lock (m_dicMsgTimeoutCB)
        {
            if (m_dicMsgTimeoutCB.ContainsKey((MessageTypeID)idInt))
            {
                m_dicMsgTimeoutCB.Remove((MessageTypeID)idInt);
            }
        }

        lock (WaitingUI.WaittingUI_List)
        {
            if (WaitingUI.WaittingUI_List.ContainsKey((MessageTypeID)idInt))
            {
                WaitingUI.WaittingUI_List.Remove((MessageTypeID)idInt);
            }
        }
    }

    /// <summary>
    /// Removes the timeout entry and waiting-UI entry under exactly the id passed in, without any
    /// translation.
    /// </summary>
    public void RemoveTimeoutCallbackBySendID(MessageTypeID mode)
    {
        lock (m_dicMsgTimeoutCB)
        {
            if (m_dicMsgTimeoutCB.ContainsKey(mode))
            {
                m_dicMsgTimeoutCB.Remove(mode);
            }
        }

        lock (WaitingUI.WaittingUI_List)
        {
            if (WaitingUI.WaittingUI_List.ContainsKey(mode))
            {
                WaitingUI.WaittingUI_List.Remove(mode);
            }
        }
    }

    //-------------------------------------------------
    // 送出封包
    //-------------------------------------------------
    void messageSend(MessageTypeID msgTypeID, object message, ModuleIDType mid, string gameTypeMID = "")
    {
        // 不是Game Type的GameMID
        if (MessageAction.sendMessage((int)msgTypeID, message, mid, gameTypeMID))
        {
            // The periodic sync request is left out of success logging; failures are still logged
            // for every id.
            if (msgTypeID != MessageTypeID.C_PERIOD_SYNC_REQUEST)
            {
                Debuger.Log("Request success(" + User.instance.Game2ServerTime.ToString() + "): mode(" + msgTypeID + "), data(" + message + ")");
            }
        }
        else
        {
            Debuger.LogError("Request failed(" + User.instance.Game2ServerTime.ToString() + "): mode(" + msgTypeID + "), data(" + message + ")");
        }
    }

    //-------------------------------------------------
    // 逾時rollback
    //-------------------------------------------------
    private void TimeoutCallbackCheck()
    {
        // The dictionary is copied under the lock and iterated outside it, so timeout callbacks
        // and UI code can add or remove entries without invalidating the loop. The copy holds the
        // same TimeoutCallbackData objects, so the countdown below changes the shared records.
        Dictionary<MessageTypeID, TimeoutCallbackData> dicTimeout = null;
        lock (m_dicMsgTimeoutCB)
        {
            dicTimeout = new Dictionary<MessageTypeID, TimeoutCallbackData>(m_dicMsgTimeoutCB);
        }

        // Each frame subtracts the frame's deltaTime from every pending entry. For example, with a
        // 10 s timeout at about 60 fps, the entry fires after about 600 frames.
        foreach (KeyValuePair<MessageTypeID, TimeoutCallbackData> it in dicTimeout)
        {
            MessageTypeID idMessage = it.Key;
            TimeoutCallbackData data = it.Value;

            if (data != null)
            {

                data.m_fSecond -= UnityEngine.Time.deltaTime;

                // Expiry runs in a set order: caller's callback, message text, action for the
                // timeout state, hiding the waiting UI, and removing the entry.
                if (data.m_fSecond <= 0)
                {
                    // The caller's timeout callback runs first and receives the original request
                    // payload.
                    if (data.m_cb != null)
                    {
                        Debuger.LogError("Timeout callback object:" + data.m_objParam);
                        data.m_cb(data.m_objParam);
                    }

                    // Default text: the timeout state's string value is parsed to a string-table
                    // id, and the id is appended as a "(MSG:n)" line; a failed parse gives id 0.
                    string objText = CommonFunc.GetStringValue(data.m_bTimeoutState);
                    int idInt = 0;
                    int.TryParse(objText, out idInt);

                    // timeout 文字
                    objText = StringTable_AMFConfig.instance.GetString(idInt);
                    string tempObjText = objText;
                    objText = tempObjText + "\n(MSG:" + idInt + ")";

                    MessageTypeIdStringTableIndex messageTypeStringTableIndex = MessageTypeIdStringTableIndex.NONE;
                    bool isError = false;

                    // A message id that also names a member of MessageTypeIdStringTableIndex gets
                    // its own text. Enum.Parse throws ArgumentException for a name that is not
                    // defined there, and the catch logs it and keeps the default text.
                    try
                    {
                        messageTypeStringTableIndex = (MessageTypeIdStringTableIndex)Enum.Parse(typeof(MessageTypeIdStringTableIndex), idMessage.ToString());
                        UtilityConfig.WriteErrorCode("TIME_OUT:" + idMessage.ToString() + "  發生時間:" + data.m_dtCreateClassTime.ToString("yyyy年MM月dd日HH時mm分ss秒"));
                    }
                    catch (Exception error)
                    {
                        isError = true;
                        UtilityConfig.WriteErrorCode("無法辨識逾時訊息的回傳代碼:" + idMessage.ToString() + "  發生時間:" + data.m_dtCreateClassTime.ToString("yyyy年MM月dd日HH時mm分ss秒"));
                        Debuger.LogError("無法辨識逾時訊息的回傳代碼:" + idMessage.ToString());
                        Debuger.LogError(error.ToString());
                    }
                    finally
                    {
                        // The per-message text is used only when parsing succeeded and the enum
                        // value is not 0. It replaces the text completely, including the MSG line,
                        // and also replaces idInt.
                        if (!isError && messageTypeStringTableIndex != 0)
                        {
                            string stringTableIndex = string.Empty;
                            bool isParseError = false;

                            try
                            {
                                stringTableIndex = CommonFunc.GetStringValue(messageTypeStringTableIndex);
                            }
                            catch (Exception error)
                            {
                                isParseError = true;
                                Debuger.Log(error.ToString());
                            }
                            finally
                            {
                                if (!isParseError && stringTableIndex != null && stringTableIndex != string.Empty)
                                {
                                    idInt = 0;
                                    int.TryParse(stringTableIndex, out idInt);

                                    objText = StringTable_AMFConfig.instance.GetString(idInt);
                                }
                            }
                        }
                    }

                    // The timeout state chooses the reaction. NONE and
                    // TIMEOUT_CREATEPLAYER_PERIOD_SYNC only run the cleanup after the switch and
                    // show no dialog.
                    switch (data.m_bTimeoutState)
                    {
                        case TimeoutState.NONE:
                            break;
                            
                        case TimeoutState.TIMEOUT_CREATEPLAYER_PERIOD_SYNC:
                            break;
                             
                        // The return-to-login and return-to-lobby states treat the timeout as a
                        // lost session. They drop all listeners and show a disconnect box built
                        // from idInt rather than objText.
                        case TimeoutState.TIMEOUT_RETURN_LOGIN:
                        case TimeoutState.TIMEOUT_RETURN_LOBBY:
                        case TimeoutState.TIMEOUT_RETURN_LOBBY_IN_SEATLIST:
                        case TimeoutState.TIMEOUT_RETURN_LOBBY_IN_GAME:
                            m_messageReceive.removeAllEventListener();

                            MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>(true);
                            // On the main stage the box offers both lobby and login; elsewhere it
                            // offers only the way back to login.
                            if (StageManager.instance.getNowStageType() == StageType.STAGE_MAIN)
                            {
                                messageBox.ShowSystemWindow(idInt.ToString(), MessageBoxType.BOX_Disconnect_2btn, null, ClickOkBackToLobby, ClickOkBackToLogin, null, false, ClickOkBackToLobby, true, 7.0F, 548, true);
                            }
                            else
                            {
                                messageBox.ShowSystemWindow(idInt.ToString(), MessageBoxType.BOX_Disconnect_OK, ClickBackToLogin, null, null, null, false, ClickBackToLogin,true,7f,548,true);
                            }
                            break;

                        // Generic timeout: only the listener under the id parsed from the message
                        // id is removed, and a plain OK box shows the text built above.
                        case TimeoutState.TIMEOUT_NONE:
                        default:
                            {
                                string messageID = string.Empty;
                                int messageIDInt = 0;
                                messageID = CommonFunc.GetStringValue(idMessage);
                                int.TryParse(messageID, out messageIDInt);

                                m_messageReceive.removeEventListener((MessageTypeID)messageIDInt, false);

                                MessageBoxUI messageUI = UIManager.instance.GetUI<MessageBoxUI>(true);
                                

                                // For the offline-keep-data check on the main stage, OK also
                                // closes the seat list and hall UIs, unloads audio and shows the
                                // lobby again.
                                if (idMessage == MessageTypeID.C_PLAYER_CHECK_OFFLINEKEEPDATA_REQUEST ||
                                    idMessage == MessageTypeID.S_PLAYER_CHECK_OFFLINEKEEPDATA_RESPONSE)
                                {
                                    if (StageManager.instance.getNowStageType() == StageType.STAGE_MAIN)
                                    {
                                        messageUI.ShowSystemWindow(objText, MessageBoxType.BOX_OK, (obj) =>
                                        {
                                            UIManager.instance.HideUI<SeatListUI>();
                                            UIManager.instance.HideUI<HallChoiceUI>();
                                            UIManager.instance.HideUI<QuanotraHallUI>();

                                            AudioDataControler.Instance.UnLoadAudio();

                                            UIManager.instance.GetUI<MainStageUI>().SetLobbyUIVisible(true);
                                        });
                                    }
                                    else
                                    {
                                        messageUI.ShowSystemWindow(objText, MessageBoxType.BOX_OK, null, null, null, null, false, null, true, 7f, 548, true);
                                    }
                                }
                                else
                                {
                                    messageUI.ShowSystemWindow(objText, MessageBoxType.BOX_OK, null, null, null, null, false, null, true, 7f, 548, true);
                                }
                            }
                            break;
                    }

                    // The waiting UI is hidden whenever a timeout fires, even if other requests
                    // are still pending.
                    UIManager.instance.SetWaitingUIshow(false);

                    // The entry is removed by its original key, so each timeout fires only once.
                    lock (m_dicMsgTimeoutCB)
                    {
                        m_dicMsgTimeoutCB.Remove(idMessage);
                    }

                    lock (WaitingUI.WaittingUI_List)
                    {
                        if (WaitingUI.WaittingUI_List.ContainsKey(idMessage))
                        {
                            WaitingUI.WaittingUI_List.Remove(idMessage);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Maps the current stage and visible UI to a DisconnectState, which ConnectCheck uses for both
    /// the dialog text and the dialog kind.
    /// </summary>
    private DisconnectState GetDisconnectState()
    {
        StageType stageType = StageManager.instance.getNowStageType();
        DisconnectState disconnectState = DisconnectState.DEFAULT;

        if (stageType == StageType.STAGE_LOGIN)
        {
            disconnectState = DisconnectState.DISCONNECT_RETURN_LOGIN_IN_LOGIN;
        }
        else if (stageType == StageType.STAGE_CREATE_PLAYER)
        {
            disconnectState = DisconnectState.DISCONNECT_RETURN_LOGIN_IN_CREATEPLAYER;
        }
        else if (stageType == StageType.STAGE_MAIN)
        {
            if (GameManager.instance.IsInGame())
            {
                disconnectState = DisconnectState.DISCONNECT_RETURN_LOBBY_IN_GAME;
            }
            else if (UIManager.instance.IsUIExistAndActive<SeatListUI>())
            {
                disconnectState = DisconnectState.DISCONNECT_RETURN_LOBBY_IN_SEATLIST;
            }
            else if (!UIManager.instance.IsUIExistAndActive<MainStageUI>())
            {
                disconnectState = DisconnectState.DISCONNECT_RETURN_LOGIN_IN_LOGIN;
            }
            else
            {
                disconnectState = DisconnectState.DISCONNECT_RETURN_LOBBY_IN_LOBBY;
            }
        }
        Debuger.Log("Disconnect state:" + disconnectState);
        return disconnectState;
    }

    //-------------------------------------------------
    // 斷線重連需要loading一秒後檢查
    //-------------------------------------------------
    public void ConnectCheck(float dt = 0)
    {
        // 為前景才需要CHECK，因為check到真正斷線花 200 ms
        if (!MessageAction.IsCheckConnect())
        {
            // Returns when MessageAction reports that no connection check is needed.
            return;
        }
        // back到前景後將此參數清為FALSE，才允許dialog 開啟 
        if (GameMain.instance.isFrombackground)
        {
            return;
        }

        // While a disconnect dialog is already showing, nothing more is done, so the dialog is not
        // rebuilt every frame.
        if (m_bIsDisconnect == true &&
           (UIManager.instance.IsUIExistAndActive<MessageBoxUI>()==true))
        {
            return;
        }
        // Unity iOS connection check
        if (!MessageAction.IsConnected() || Application.internetReachability == NetworkReachability.NotReachable)
        {
            // A closed socket or no network reachability both count as a disconnect.
            Debuger.LogError("ConnectCheck : Socket disconnection!!");
            // Marks asset-bundle loading as stopped; the ClickOk handlers set this back to false.
            ResourceCenter.instance.IsLoadABResource = true;

            // Kicks for server shutdown, relogin or GM pause the game and show a one-button box
            // that only leads back to login. The kick status value is parsed into a string-table
            // id for the text.
            if (User.instance.IsBeKick == KickStatu.KICK_BY_SERVER_SHUTDOWN ||
                User.instance.IsBeKick == KickStatu.KICK_BY_RELOGIN ||
                User.instance.IsBeKick == KickStatu.KICK_BY_GM)
            {
                int idInt = 0;
                string objText = string.Empty;
                objText = CommonFunc.GetStringValue(User.instance.IsBeKick);
                int.TryParse(objText, out idInt);

                // kick string
                objText = StringTable_AMFConfig.instance.GetString(idInt);


                MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>(true);

                string okBt = StringTable_AMFConfig.instance.GetString(1001009);

                //斷線時暫停遊戲動畫
                UnityEngine.Time.timeScale = 0.0F;
                // Both the button and the close callback run ClickOkBackToLogin, which also
                // restores timeScale to 1.
                messageBox.ShowCustomWindow(objText, MessageBoxType.BOX_Custom_1btn, okBt, string.Empty, ClickOkBackToLogin, null, ClickOkBackToLogin);
            }
            else if (User.instance.IsBeKick == KickStatu.KICK_BY_SERVER_SINGLE_MAINTAIN)
            {
                // A single-maintenance kick hides any open box and offers a way back to the lobby
                // instead of login; unlike the other kicks, it leaves timeScale unchanged.
                int idInt_1 = 0;
                string text = string.Empty;
                text = CommonFunc.GetStringValue(User.instance.IsBeKick);
                int.TryParse(text, out idInt_1);

                // kick string
                text = StringTable_AMFConfig.instance.GetString(idInt_1);


                MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>(true);
                messageBox.hideUI();

                string okBt = StringTable_AMFConfig.instance.GetString(1001009);
                messageBox.ShowCustomWindow(text, MessageBoxType.BOX_Custom_1btn, okBt, string.Empty, ClickOkBackToLobby, null, ClickOkBackToLobby);
            }
            else
            {
                    // 顯示中文-斷線重連
                    DisconnectState disconnectState = GetDisconnectState();
                    // The DisconnectState value is turned into a string-table id the same way; a
                    // failed parse gives id 0.
                    string objText = CommonFunc.GetStringValue(disconnectState);
                    int             idInt    = 0;
                    int.TryParse(objText, out idInt);

                    // timeout string
                    objText = StringTable_AMFConfig.instance.GetString(idInt);

                    MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>(true);

                    // Login-stage disconnects go to a login-only box, lobby, seat-list and in-game
                    // disconnects get a two-button box, and anything else falls back to the login
                    // box.
                    switch (disconnectState)
                    {
                        case DisconnectState.DEFAULT:
                        case DisconnectState.DISCONNECT_RETURN_LOGIN_IN_LOGIN:
                        case DisconnectState.DISCONNECT_RETURN_LOGIN_IN_CREATEPLAYER:
                            // DLAB斷線不跳斷線提示
                            if (m_IsDLAB==false)
                            {
                                UnityEngine.Time.timeScale = 0.0F;
                                messageBox.ShowSystemWindow(idInt.ToString(), MessageBoxType.BOX_Disconnect_OK
                                    , ClickOkBackToLogin, null, null, null, false, ClickOkBackToLogin, true, 7f, 548, true);
                            }
                            break;

                        // All listeners are dropped before the two-button box, so no response
                        // handler runs while the player chooses between lobby and login.
                        case DisconnectState.DISCONNECT_RETURN_LOBBY_IN_LOBBY:
                        case DisconnectState.DISCONNECT_RETURN_LOBBY_IN_SEATLIST:
                        case DisconnectState.DISCONNECT_RETURN_LOBBY_IN_GAME:
                            //斷線時暫停遊戲動畫
                            UnityEngine.Time.timeScale = 0.0F;//stop the timer

                            m_messageReceive.removeAllEventListener();
                            messageBox.ShowCustomWindow(idInt.ToString(), MessageBoxType.BOX_Disconnect_2btn, null, null, null, ClickOkBackToLobby, ClickOkBackToLogin, disconnectState, false, false, ClickOkBackToLogin, false, true, true, 7.0F);
                            
                            break;
                        default:
                                                        UnityEngine.Time.timeScale = 0.0F;
                            messageBox.ShowSystemWindow(idInt.ToString(), MessageBoxType.BOX_Disconnect_OK
                                , ClickOkBackToLogin, null, null, null, false, ClickOkBackToLogin, true, 7f, 548, true);

                            break;
                    }
            }

            // Pending timeouts and waiting-UI entries are dropped so none of them fires on top of
            // the disconnect dialog.
            lock (m_dicMsgTimeoutCB)
            {
                m_dicMsgTimeoutCB.Clear();
            }

            lock (WaitingUI.WaittingUI_List)
            {
                WaitingUI.WaittingUI_List.Clear();
            }

            // This flag together with an active MessageBoxUI makes later checks return early.
            m_bIsDisconnect = true;
        }
    }

    //-------------------------------------------------
    // 比如封包發送等待時間過長，出來表示斷線
    //-------------------------------------------------
    public void RequestTimeout(object obj)
    {
    }

    /// <summary>
    /// Empty handler that can be passed where a timeout callback is required but nothing should
    /// run.
    /// </summary>
    public void RequestTimeoutWithoutBackLogin(object obj)
    {
        // for broadcast or nothing to do
    }

    /// <summary>
    /// Empty handler, same as RequestTimeoutWithoutBackLogin.
    /// </summary>
    public void RequestTimeoutAutoClose(object obj)
    {
        // for broadcast or nothing to do
    }

    /// <summary>
    /// Changes to the login stage and then runs the full teardown, which requests the login stage
    /// again with a parameter.
    /// </summary>
    public void ClickBackToLogin(object obj)
    {
        StageManager.instance.changeStage(StageType.STAGE_LOGIN);

        // The tag in the log only names this class and call site.
        MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", this.GetType().Name, 915));
    }

    /// <summary>
    /// Public entry point for the private lobby handler, for callers outside this class.
    /// </summary>
    public void ClickBackToLobby(object obj)
    {
        ClickOkBackToLobby(obj);
    }

    /// <summary>
    /// Resets everything that a disconnect dialog paused or flagged, then performs a full teardown
    /// to login.
    /// </summary>
    private void ClickOkBackToLogin(object obj)
    {


        // timeScale must be restored because the disconnect paths set it to 0.
        UnityEngine.Time.timeScale = 1.0F;
        m_bIsDisconnect = false;

        InstanceMaker<AssetBundleManger>.Instance.CleanDownloadABQueue();
        ResourceCenter.instance.IsLoadABResource = false;

        StageManager.instance.changeStage(StageType.STAGE_LOGIN);
        UIManager.instance.HideUI<MessageBoxUI>();
        this.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", this.GetType().Name, 934));
    }

    /// <summary>
    /// Restores time and clears the disconnect flags, then reconnects into the lobby when possible;
    /// otherwise it falls back to a full teardown.
    /// </summary>
    void ClickOkBackToLobby(object obj)
    {
        UnityEngine.Time.timeScale = 1.0F; //set normal time for ui button tween

        m_bIsDisconnect = false;

        InstanceMaker<AssetBundleManger>.Instance.CleanDownloadABQueue();
        ResourceCenter.instance.IsLoadABResource = false;

        // test in remote mode but internetReachability is not equal to NetworkReachability.NotReachable
        if (Application.internetReachability != NetworkReachability.NotReachable && User.instance.trialAccount == false)
        {
            // Reconnecting needs network reachability and a non-trial account; the reconnect path
            // also clears the session and returns to login first.
            SocketRecoonectIntoLobby();
        }
        else
        {
            this.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", this.GetType().Name, 962));
        }
    }

    /// <summary>
    /// Shows a plain OK box for a web request timeout; it does not touch the socket or the pending
    /// timeouts.
    /// </summary>
    public void ShowWebRequestTimeout()
    {
        string objText = StringTable_AMFConfig.instance.GetString(1002001);
        MessageBoxUI msgUI = UIManager.instance.GetUI<MessageBoxUI>(true);
        msgUI.ShowSystemWindow(objText, MessageBoxType.BOX_OK, null, null, null, null, false, null, true, 7.0f, 548, true);
    }

    /// <summary>
    /// Chains three waits: the running game's close hook, then the end of any pending business
    /// request, then the server-closing dialog.
    /// </summary>
    public static void SetServerIsWaitToClose(bool isSingleMaintain)
    {
        WaitGameClose(() => {
            WaitBusinessClose(() => {
                ShowServerWaitToClose(isSingleMaintain);
            });
        });
    }

    /// <summary>
    /// Skips the game-close wait and only waits for business requests before showing the
    /// non-maintenance dialog.
    /// </summary>
    public static void OnServerIsCloseBeforeSpin()
    {
        WaitBusinessClose(() => {
            ShowServerWaitToClose(false);
        });
    }

    /// <summary>
    /// If a game UI is playing, the continuation is handed to its controller, which decides when to
    /// call it; otherwise it runs at once.
    /// </summary>
    static void WaitGameClose(Action onGameClose)
    {
        UIBase playingGameUI;
        if(GameManager.instance.TryGetPlayingGameUI(out playingGameUI))
        {
            ((IGameController)playingGameUI).OnServerWaitClose(onGameClose);
        }
        else
        {
            onGameClose();
        }
    }

    /// <summary>
    /// Checks every 0.1 s through TimerManager and continues only when no business request is
    /// pending.
    /// </summary>
    static void WaitBusinessClose(Action onBusinessClose)
    {
        // The index is nullable because the lambda captures it before addEvent returns; if the
        // callback ran before the assignment, removal would be skipped.
        int? index = null;
        index = TimerManager.instance.addEvent(0.1f, (o) =>
        {
            // Pending business requests mean the check simply waits for the next tick.
            if (IsInBusiness()) return;
            if(index.HasValue) TimerManager.instance.removeEvent(index.Value);
            onBusinessClose();
        });
    }

    /// <summary>
    /// Shows the one-button server-closing box. Single maintenance uses the main stage's countdown
    /// and sends every button to the lobby, while a full close uses a 7 s countdown and sends every
    /// button to teardown.
    /// </summary>
    static void ShowServerWaitToClose(bool isSingleMaintain)
    {
        MessageBoxUI.VoidDelegate onOk = (o) => {
            MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", "MessageHandler", 1011));
        };
        // GetUI with true is used here for both MainStageUI and MessageBoxUI; the lobby handler is
        // bound before the box is shown.
        MessageBoxUI.VoidDelegate ontimeout = UIManager.instance.GetUI<MainStageUI>(true).SinglMaintain_BackLobby;
        MessageBoxUI msgUI = UIManager.instance.GetUI<MessageBoxUI>(true);

        string waitStr = string.Empty;
        string okStr = StringTable_AMFConfig.instance.GetString(1001009);
        if (isSingleMaintain)
        {
            // The countdown comes from the main stage, so this branch expects STAGE_MAIN to be a
            // MainStage; otherwise the cast gives null and the property read throws.
            long timeout = (StageManager.instance.getStageByType(StageType.STAGE_MAIN) as MainStage).getSingleMaintainCountdownTime;
            waitStr = StringTable_AMFConfig.instance.GetString(6001051);//AA0013
            msgUI.ShowCustomWindow(waitStr, MessageBoxType.BOX_Custom_1btn, okStr, string.Empty, ontimeout, ontimeout, ontimeout, ontimeout, true, false, ontimeout, false, false, false, timeout);
        }
        else
        {
            waitStr = StringTable_AMFConfig.instance.GetString(6001012);//GG0016
            msgUI.ShowCustomWindow(waitStr, MessageBoxType.BOX_Custom_1btn, okStr, string.Empty, onOk, onOk, onOk, onOk, true, false, onOk, false, false, false, 7.0f);
        }
    }

    /// <summary>
    /// True while a timeout entry exists for the id, that is, after a send that was not independent
    /// and before a response removed it, it timed out, or a teardown cleared it.
    /// </summary>
    public bool IsInMessageType(MessageTypeID id)
    {
        lock (m_dicMsgTimeoutCB)
        {
            return m_dicMsgTimeoutCB.ContainsKey(id);
        }
    }

    /// <summary>
    /// Reports whether any bank, rebate, gift, draw, item or reward request listed here is still
    /// pending in the timeout dictionary.
    /// </summary>
    static bool IsInBusiness()
    {
        MessageTypeID[] typeGroup = {
            MessageTypeID.C_BANK_MONTHLY_FEE_REQUEST ,
            MessageTypeID.C_BANK_CREATE_PASSWORD_REQUEST ,
            MessageTypeID.C_BANK_CREATE_PASSWORD_INLOBBY_REQUEST ,
            MessageTypeID.S_BANK_CHANGE_PASSWORD_INLOBBY_RESPONSE ,
            MessageTypeID.C_BANK_DEPOSIT_REQUEST ,
            MessageTypeID.C_BANK_GET_CASH_REQUEST ,
            MessageTypeID.C_GET_ALL_REBATE_REQUEST ,
            MessageTypeID.C_GET_COMMISON_REBATE_REQUEST ,
            MessageTypeID.C_GET_MONTHLY_DAILY_AWARD_REBATE_REQUEST ,
            MessageTypeID.C_GET_UPLINE_INVITE_REWARD_REQUEST ,
            MessageTypeID.C_GIFT_FIRST_SEND_REQUEST ,
            MessageTypeID.C_GIFT_FIRST_CANCEL_REQUEST ,
            MessageTypeID.C_GIFT_SECOND_ACCEPT_REQUEST ,
            MessageTypeID.C_GIFT_FINIAL_GIVE_REQUEST ,
            MessageTypeID.C_OFFICIALDRAW_REQUEST ,
            MessageTypeID.C_BUILDHONBOGIFT_REQUEST,
            MessageTypeID.C_CUSTOMLUCKDRAW_REQUEST,
            MessageTypeID.C_ITEM_REFINE_REQUEST  ,
            MessageTypeID.C_ZONE_USE_BROADCAST_CARD_REQUEST ,
            MessageTypeID.C_ZONE_USE_ITEM_REQUEST,
            MessageTypeID.C_BANK_CHANGE_POINT_TO_GOLD_REQUEST,
            MessageTypeID.C_GET_CONTINUE_REWARD
        };

        // Returns at the first pending id; if none of the ids has an entry, the result is false.
        for (int i = 0; i < typeGroup.Length; i++)
        {
            if (instance.IsInMessageType(typeGroup[i]))
            {
                return true;
            }
        }
        return false;
    }
}
