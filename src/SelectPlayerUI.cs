/*
 * Drives the character-selection screen. Showing it sends a character-list request. The reply
 * either logs a trial account straight in with its first character, or rebuilds one entry per
 * character under the list group, keeping the create button last and sizing the scroll content. A
 * click on an entry normally records the character on the user and asks the stage to log in, after
 * a yes/no box if the character is online or in offline spin. A second mode, held in ChoseLock and
 * flipped only by SetSelectLuckPush, turns clicks into requests that move the push-notification
 * lock and device token to another character; the reply updates the remembered holder and token
 * and leaves the mode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sits on UI layer Third. init must have run before showUI, because the child objects, prefab and
/// stage it resolves are used by every later step.
/// </summary>
public class SelectPlayerUI : UIBase
{
    /// <summary>
    /// Entry prefab loaded in init; CreateGrid clones it once per character.
    /// </summary>
    private GameObject m_SelectPlayerGrid;

    /// <summary> 調整遊戲帳號均可創角最大角色數量 </summary>
    private const int MaxPlayerCount = 50;
    /// <summary>
    /// Per-row height that ResizePlayerListGridGoup uses once the list outgrows the fixed 440
    /// content height.
    /// </summary>
    private const int PlayerGridHeight = 110;

    private const int RowCountPage = 4;

    private GameObject m_CreatePlayerBtn;
    private GameObject m_CancelBtn;
    /// <summary>
    /// Parent of every character entry and of the create button, which UpdatePlayerList keeps as
    /// its last child so ClearPlayerObjList can skip it.
    /// </summary>
    private GameObject m_PlayerListGridGroup;

    private ScrollRect m_PlayerListScrollRect;

    private Animator m_Galaxy;//銀河

    private GameObject m_LockPushBtn;
    /// <summary>
    /// True while in lock-selection mode. It decides what entry clicks, Esc and the cancel button
    /// do.
    /// </summary>
    private bool ChoseLock = false;

    /// <summary>
    /// Stage current when init ran, taken with an "as" cast. It is null if that stage is not a
    /// CreatePlayerStage, and then login, create and back actions do nothing.
    /// </summary>
    private CreatePlayerStage m_nowStage;

    /// <summary>
    /// Character the server last reported as holding the push lock. Null means no lock yet, which
    /// makes UpdatePlayerList lock the first entry.
    /// </summary>
    private GUID m_LastLockPlGuid;

    /// <summary>
    /// Entries built for the current list, used to toggle lock mode and refresh lock marks on each
    /// of them; emptied on show, hide and Esc.
    /// </summary>
    private List<SelectPlayerGrid> m_PlayerGridList = new List<SelectPlayerGrid>();
    private List<CharacterSampleInfo> m_PlayerInfoList = new List<CharacterSampleInfo>();

    /// <summary>
    /// Maps a character serial number to its entry. ClickStartGame recovers the key from the object
    /// name, which CreateGrid sets to "Grid" plus the serial.
    /// </summary>
    private Dictionary<int, SelectPlayerGrid> m_PlayerObjList = new Dictionary<int, SelectPlayerGrid>();

    private SelectPlayerGrid m_NowLuckPl;

    /// <summary>
    /// Token value the server holds. It is compared against the MD5 string of the current device
    /// token to decide whether a lock request must be resent.
    /// </summary>
    private string m_LastDT = string.Empty;
    /// <summary>
    /// Device token read from FirebaseManager in RecvPlayerList and sent with every lock request.
    /// </summary>
    private string m_DeviceToken = string.Empty;

    /// <summary>
    /// Normal title and lock-mode title; SetSelectLuckPush keeps exactly one of them active.
    /// </summary>
    private GameObject m_Title1;
    private GameObject m_Title2;

    public SelectPlayerUI() : base(Layer.Third)
	{ }

	/// <summary>
	/// Finds child objects by fixed paths, so a renamed child in the prefab makes Find return null
	/// and the following .gameObject throw. Then it wires click and sound handlers for the create,
	/// cancel and lock buttons, and registers Esc.
	/// </summary>
	public override void init()
	{
        m_CreatePlayerBtn = UIGameObject.transform.Find("PlayerList/GridGroup/CreatePlayerBtn").gameObject;
        
        m_CancelBtn = UIGameObject.transform.Find("CancelBtn").gameObject;

        m_PlayerListGridGroup = UIGameObject.transform.Find("PlayerList/GridGroup").gameObject;

        m_PlayerListScrollRect = UIGameObject.transform.Find("PlayerList").GetComponent<ScrollRect>();

        m_LockPushBtn = UIGameObject.transform.Find("BG/LuckPush").gameObject;

        StringTools.StringTableConver(this.UIGameObject);

        //localText
        m_Title1 = UIGameObject.transform.Find("BG/Title").gameObject;
        m_Title2 = UIGameObject.transform.Find("BG/Title2").gameObject;
        // The lock-mode title starts hidden, matching ChoseLock starting false.
        m_Title2.SetActive(false);

        m_nowStage = StageManager.instance.getNowStage() as CreatePlayerStage;

        m_SelectPlayerGrid = ResourceCenter.instance.getResource("SelectPlayerGrid", ".prefab", "Prefabs/UI/") as GameObject;

        EventTriggerListener.Get(m_CreatePlayerBtn).onClick += OpenCreatePlayerUI;
        ButtonEffectSoundListener.SetButtonSound(m_CreatePlayerBtn, EffectSound.UI_Confirm, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_CancelBtn).onClick += CancelSelectPlayer;
        ButtonEffectSoundListener.SetButtonSound(m_CancelBtn, EffectSound.UI_Close, EffectSound.UI_Choose);

        EventTriggerListener.Get(m_LockPushBtn).onClick += SelectLuckPush;
        ButtonEffectSoundListener.SetButtonSound(m_LockPushBtn, EffectSound.UI_Close, EffectSound.UI_Choose);

        HotKeyManager.Escmanger.Add(Esc);
    }

    public override void showUI()
    {
        // Entries from an earlier showing are forgotten here; their objects are destroyed later by
        // ClearPlayerObjList when the new list is built.
        m_PlayerGridList.Clear();
        // The screen is not made visible here. RecvPlayerList calls base.showUI once the reply
        // arrives, unless a trial account logs in directly.
        PlayerListRequest();

        HotKeyManager.Escmanger.Add(Esc);

        // Account error codes from the server reach RecvAccountMessage only while this listener is
        // registered; hideUI removes it.
        MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_ACCOUNT_MESSAGE, RecvAccountMessage);
    }

    public override void hideUI()
    {
        UIGameObject.SetActive(true);
        m_PlayerGridList.Clear();
        MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_ACCOUNT_MESSAGE);
        base.hideUI();
    }

    /// <summary>
    /// In lock mode Esc only leaves that mode. Otherwise it plays the close sound and goes back
    /// exactly as the cancel button does.
    /// </summary>
    private void Esc()
    {
        if (ChoseLock == false)
        {
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Close);
            CancelSelectPlayer(m_CancelBtn);
            m_PlayerGridList.Clear();
        }
        else
        {
            SetSelectLuckPush();
        }
    }

    public override void Update(float deltaTime)
    {
        MessageDequeue();
    }

    // This screen queues no events: its replies come through MessageHandler's listeners.
    private void MessageDequeue() { }

    /// <summary>
    /// Reports every event as handled without acting on it.
    /// </summary>
    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }

    /// <summary>
    /// Outside lock mode, a click logs in with the entry's character. In lock mode it moves the
    /// push lock to that character instead.
    /// </summary>
    private void ClickStartGame(GameObject obj)
    {
        if (!ChoseLock)
        {
            string strHolder = obj.name;

            // Entry names are "Grid" plus serial, so skipping four characters gives the serial:
            // "Grid12" yields 12, the key into m_PlayerObjList.
            string strSub = strHolder.Substring(4);

            int serialNum = System.Convert.ToInt32(strHolder.Substring(4));

            SelectPlayerGrid selectPlayerGrid;

            m_PlayerObjList.TryGetValue(serialNum, out selectPlayerGrid);

            if (selectPlayerGrid.guid != null)
            { 
                // Records the chosen character on the user and highlights its entry before any
                // login path runs.
                User.instance.guid = selectPlayerGrid.guid;
                selectPlayerGrid.SelectBG.SetActive(true);
            }

            // Online or offline-spin characters get a yes/no box whose yes action runs StartGame;
            // online is checked first if both flags are set. Any other character starts at once.
            if (selectPlayerGrid.IsOnline)
            {
                MessageBoxUI OKCancelBox = UIManager.instance.ShowUI<MessageBoxUI>();
				string msg = StringTable_AMFConfig.instance.GetString(1204016);
				OKCancelBox.ShowSystemWindow(msg, MessageBoxType.BOX_YES_NO, null,StartGame);
            }
            else if (selectPlayerGrid.IsOfflineSpin)
            {
                MessageBoxUI OKCancelBox = UIManager.instance.ShowUI<MessageBoxUI>();
                string msg = StringTable_AMFConfig.instance.GetString(1204015);
                OKCancelBox.ShowSystemWindow(msg, MessageBoxType.BOX_YES_NO, null, StartGame);

            }
            else
            {
                StartGame(null);
            }
        }
        else
        {
            string strHolder = obj.name;

            string strSub = strHolder.Substring(4);

            int serialNum = System.Convert.ToInt32(strHolder.Substring(4));

            SelectPlayerGrid selectPlayerGrid;

            m_PlayerObjList.TryGetValue(serialNum, out selectPlayerGrid);
            // Clicking the character that already holds the lock does nothing. The guids are
            // compared part by part over firstId, secId and lastId.
            if (selectPlayerGrid.guid.firstId.Equals(m_LastLockPlGuid.firstId)
                && selectPlayerGrid.guid.secId.Equals(m_LastLockPlGuid.secId)
                && selectPlayerGrid.guid.lastId.Equals(m_LastLockPlGuid.lastId))
            {
                return;
            }

            m_NowLuckPl = selectPlayerGrid;
            // Moves the lock from the current holder to this entry; RecvLockPush leaves lock mode
            // once the reply arrives.
            SendLockPush(m_LastLockPlGuid, selectPlayerGrid.guid, m_DeviceToken);
            Debuger.Log("選擇鎖定");
        }
       
    }

    /// <summary>
    /// Takes an unused argument so it can serve directly as a message-box callback.
    /// </summary>
    private void StartGame(object obj)
    {
        if(m_nowStage != null)
        {
            m_nowStage.LoginGame();
        }
    }

    private void OpenCreatePlayerUI(GameObject obj)
    {
        if(m_nowStage != null)
        {
            m_nowStage.OpenCreatePlayerUI(true);
        }       
    }

    /// <summary>
    /// Cancel doubles as "leave lock mode". Only outside that mode does it return to the login
    /// stage and clear every registered Esc handler.
    /// </summary>
    private void CancelSelectPlayer(GameObject obj)
    {
        if(ChoseLock)
        {
            SetSelectLuckPush();
        }
        else
        {
            if (m_nowStage != null)
            {
                m_nowStage.goBackLoginStage();
            }
            HotKeyManager.Escmanger.Clear();
        }
    }

    /// <summary>
    /// Lock mode is entered only after the player confirms the yes/no box.
    /// </summary>
    private void SelectLuckPush(GameObject obj)
    {
        MessageBoxUI luckPush = UIManager.instance.ShowUI<MessageBoxUI>();
        string Msg = StringTable_AMFConfig.instance.GetString(1406002);
        luckPush.ShowSystemWindow(Msg, MessageBoxType.BOX_YES_NO, null, (e) =>
        {
            //開啟選取角色
            SetSelectLuckPush();
        });
        
    }

    private void SetSelectLuckPush()
    {
        // Flips the mode. While it is on, the normal title, lock button and create button are
        // hidden, and every entry is told the new state.
        ChoseLock = (ChoseLock == false) ? true : false;
        
        m_Title1.SetActive(!ChoseLock);
        m_Title2.SetActive(ChoseLock);
        m_LockPushBtn.SetActive(!ChoseLock);
        for (int i=0;i<m_PlayerGridList.Count;i++)
        {
            m_PlayerGridList[i].ChoseLock(ChoseLock);
        }
        if (ChoseLock)
        {
            m_CreatePlayerBtn.SetActive(false);
        }
        else
        {
            m_CreatePlayerBtn.SetActive(true);
        }
    }

    /// <summary>
    /// Rebuilds all entries from m_PlayerInfoList, which RecvPlayerList must have filled first.
    /// While doing so it marks the lock holder and resends lock requests where needed.
    /// </summary>
    public void UpdatePlayerList()
    {
        ClearPlayerObjList();

        for (int i = 0; i < m_PlayerInfoList.Count; i++)
        {
            CharacterSampleInfo characterInfo = m_PlayerInfoList[i];

            int serialNum = characterInfo.serialNum;

            SelectPlayerGrid playerGrid = CreateGrid(serialNum);

            // The size passed for the name is three quarters of the label's font size, rounded: a
            // 24-point label gives 18.
            playerGrid.Name.text = User.NickNameFormat(characterInfo.name, "#83fff1", (int)System.Math.Round(playerGrid.Name.fontSize * 0.75f, 0));
            playerGrid.Level.text = "Lv: " + characterInfo.level;
            playerGrid.VIP.text = (characterInfo.vip).ToString();
            playerGrid.Money.text = CommonFunc.AddMoneyComma(characterInfo.gold.ToString());
            playerGrid.guid = characterInfo.guid;
            playerGrid.SelectBG.SetActive(false);
            playerGrid.IsOnline = characterInfo.isOnline;
            playerGrid.IsOfflineSpin = characterInfo.isOfflineSpin;
            playerGrid.str_guid = characterInfo.guidString;

            // Online shows red status text and offline spin yellow; online wins if both are set,
            // and neither leaves the status empty.
            if (characterInfo.isOnline == true)
            {
                string msg = StringTable_AMFConfig.instance.GetString(1204013);
                playerGrid.UserState.text = string.Format("<color={0}>{1}</color>", "#ff0000", msg);
            }
            else if (characterInfo.isOfflineSpin == true)
            {
                string msg = StringTable_AMFConfig.instance.GetString(1204014);
                playerGrid.UserState.text = string.Format("<color={0}>{1}</color>", "#ffff00", msg);
            }
            else
            {
                playerGrid.UserState.text = string.Empty;
            }

            playerGrid.Head.sprite = User.instance.Get_Sprite_Facephoto(characterInfo.facephoto);

            // Indexer assignment, so a repeated serial replaces the earlier entry instead of
            // throwing.
            m_PlayerObjList[serialNum] = playerGrid;


            //先判斷如果用戶是首次登入，預設選擇排序第一的角色
            if(m_LastLockPlGuid == null)
            {
                //推播
                if (i == 0)
                {
                    // With no recorded lock, the first entry takes it, and the server is told with
                    // the same guid as both old and new holder.
                    playerGrid.SetLuck(playerGrid.guid);
                    SendLockPush(playerGrid.guid, playerGrid.guid, m_DeviceToken);
                }
            }
            else //如果用戶是回頭玩家
            {
                //先匹配當前上次啟用角色並且標上鎖定推播標籤
                if (playerGrid.guid.firstId.Equals(m_LastLockPlGuid.firstId)
                && playerGrid.guid.secId.Equals(m_LastLockPlGuid.secId)
                && playerGrid.guid.lastId.Equals(m_LastLockPlGuid.lastId))
                {
                    // For a returning player the matching entry is marked. A request is resent
                    // when the token's MD5 string differs from the stored value, or when there is
                    // no current token but the server still holds one.
                    playerGrid.SetLuck(m_LastLockPlGuid);
                    //然後再判斷是否需要推播
                    string m_DTMD5 = string.Empty;
                    //是否有取得 DeviceToken
                    if (!string.IsNullOrEmpty(m_DeviceToken))
                    {
                        m_DTMD5 = StringTools.GetMD5ToString(m_DeviceToken);

                        Debuger.Log("m_DTMD5 : " + m_DTMD5 + "m_LastDT : " + m_LastDT);
                        if (m_DTMD5 != m_LastDT)
                        {
                            SendLockPush(m_LastLockPlGuid, playerGrid.guid, m_DeviceToken);
                        }
                    }
                    else
                    {
                        if (!string.IsNullOrEmpty(m_LastDT))
                        {
                            SendLockPush(m_LastLockPlGuid, playerGrid.guid, m_DeviceToken);
                        }
                    }
                }
            }
        }
        // Keeps the create button after the newly created entries.
        m_CreatePlayerBtn.transform.SetAsLastSibling();
        // The create button hides once the character count reaches the configured maximum.
        if (m_PlayerInfoList.Count >= MultiCountry_UIConfig.SelectPlayerUI_CreateCharacterMaxCount())
        {
            m_CreatePlayerBtn.SetActive(false);
        }
        else
        {
            m_CreatePlayerBtn.SetActive(true);
        }

        ResizePlayerListGridGoup();
    }

    /// <summary>
    /// The "Grid" plus serial name is what ClickStartGame parses back. The entry is added to
    /// m_PlayerGridList and given the list's ScrollRect through its drag component.
    /// </summary>
    private SelectPlayerGrid CreateGrid(int index)
    {
        GameObject playerGrid = GameObject.Instantiate(m_SelectPlayerGrid);
        playerGrid.name = "Grid" + index;
        playerGrid.transform.SetParent(m_PlayerListGridGroup.transform, false);
        playerGrid.transform.localScale = Vector3.one;
        SelectPlayerGrid obj = playerGrid.GetComponent<SelectPlayerGrid>();
        m_PlayerGridList.Add(obj);

        EventTriggerListener.Get(playerGrid).onClick += ClickStartGame;
        ButtonEffectSoundListener.SetButtonSound(playerGrid, EffectSound.UI_Confirm, EffectSound.None);

        obj.ScrollDragChild.DragChildSet(m_PlayerListScrollRect);

        return obj;
    }

    /// <summary>
    /// Destroys every child but the last, which is the create button whenever UpdatePlayerList has
    /// moved it to the end. Unity's Destroy takes effect at frame end, so childCount stays stable
    /// while the loop runs.
    /// </summary>
    private void ClearPlayerObjList()
    {
        m_PlayerObjList.Clear();

        for (int i = 0; i < m_PlayerListGridGroup.transform.childCount - 1; i++) //CreateBtn除外
        {
            GameObject lastGrid = m_PlayerListGridGroup.transform.GetChild(i).gameObject;
            GameObject.Destroy(lastGrid);
        }
    }

    /// <summary>
    /// Rows counts the entries plus the create button, and up to 8 keep the 440 height. Beyond
    /// that, items go two per row: 9 items give 9/2 + 9%2 = 5 rows, so 110 * 5 + 20 = 570.
    /// </summary>
    private void ResizePlayerListGridGoup()
    {
        int rows = m_PlayerInfoList.Count + 1; //加Btn
        float CanvaGridSize = 440f;

        RectTransform gridGroupRect = m_PlayerListGridGroup.GetComponent<RectTransform>();

        if (rows > 8) //ScrollView範圍
        {
            int remainder = rows / 2 + rows % 2;
            CanvaGridSize = PlayerGridHeight * remainder + 20;
        }

        gridGroupRect.sizeDelta = new Vector2(gridGroupRect.sizeDelta.x, CanvaGridSize);
    }

    /// <summary>
    /// When no bank password is set and any character is above level zero, it shows the reminder
    /// once and sets the admin limit state.
    /// </summary>
    private void CheckBankPasswordSet()
    {
        if (!LoginConfig.IsSetPassword)
        {
            for (int i = 0; i < m_PlayerInfoList.Count; i++)
            {
                if (m_PlayerInfoList[i].level > 0)
                {
                    MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();
                    messageBox.ShowCreateBankPasswordRemind();
                    InstanceMaker<GameLimitInfo>.Instance.SetLimitState(GameLimitInfo.Limit.Admin);
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Registers the listeners and requests the list through showUI, then deactivates the object.
    /// </summary>
    public void EnbaleMessageListener()
    {
        showUI();
        UIGameObject.SetActive(false);
    }

    #region MessageBox

    //角色列表列出請求
    public void PlayerListRequest()
    {
        // Moves the loading bar to 0.5 before sending and 0.8 after; RecvPlayerList later takes it
        // to 0.9. The reply goes to RecvPlayerList.
        UIManager.instance.GetUI<LoadingUI>().HandleProgress(0.5f);

        MessageHandler.instance.send(
            MessageTypeID.C_ACCOUNT_CHARACTER_LIST_REQUEST,
            MessageTypeID.S_ACCOUNT_CHARACTER_LIST_RESPONSE,
			null,
            RecvPlayerList,
			null,
			false,
			ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_RETURN_LOGIN);

        UIManager.instance.GetUI<LoadingUI>().HandleProgress(0.8f);
    }

    /// <summary>
    /// Shows the waiting overlay, which RecvLockPush hides on both success and failure. The request
    /// carries the previous holder, the new holder and the device token.
    /// </summary>
    public void SendLockPush(GUID lastGuid,GUID currentGuid, string deviceToken)
    {
        Debuger.Log("PushToken :   "+ deviceToken);

        var info = new CUpdateLastLockPlayerAndDeviceTokenRequest();

        UIManager.instance.SetWaitingUIshow(true,1406004);

        info.setLastLockPlayerGUID(lastGuid);
        info.setCurrentLockPlayerGUID(currentGuid);
        info.setDeviceToken(deviceToken);

        MessageHandler.instance.send(
            MessageTypeID.C_UPDATE_LOCK_PLAYER_AND_DEVICE_TOKEN_REQUEST,
            MessageTypeID.S_UPDATA_LOCK_PLAYER_AND_DEVICE_TOKEN_RESPONSE,
			info,
            RecvLockPush,
			null,
			false,
			ModuleIDType.DYNAMIC, string.Empty,TimeoutState.NONE);

        Debuger.Log("SendLockPush");
    }

    /// <summary>
    /// Stores the list, lock holder and server token, and reads the device token before the empty
    /// check. So an empty list still updates those fields, but builds nothing and leaves the screen
    /// unshown.
    /// </summary>
    private void RecvPlayerList(object obj)
    {
        HotKeyManager.Escmanger.Add(Esc);

        SAccountCharacterListResponse msg = obj as SAccountCharacterListResponse;

        LoginConfig.IshasFirstRewardPlayer = msg.hasFirstRewardPlayer;
        m_PlayerInfoList = msg.characters;

        m_LastLockPlGuid = msg.lastLockPlayerGUID;

        if (string.IsNullOrEmpty(msg.deviceToken))
        {
            // A null token from the server is kept as empty, so later string compares treat it as
            // no token.
            m_LastDT = string.Empty;
        }
        else
        {
            m_LastDT = msg.deviceToken;
        }

        m_DeviceToken = FirebaseManager.GetDeviceToken();

        if (m_PlayerInfoList.Count <= 0)
            return;

        LoginConfig.IsSetPassword = msg.bankPassword;

        // Trial accounts skip the list. The first character becomes the user's guid and the stage
        // logs in directly, after a lock request if auto-registration has a device token.
        if((User.instance.trialAccount || LoginManager.instance.trialAccount_AutoRegister == true) && m_nowStage != null)
        {
            User.instance.guid = m_PlayerInfoList[0].guid;

            if (LoginManager.instance.trialAccount_AutoRegister == true && m_DeviceToken != null && m_DeviceToken != string.Empty)//是否自動註冊                   
            {
                //先判斷如果用戶是首次登入，預設選擇排序第一的角色
                if (m_LastLockPlGuid == null)
                {
                    //推播  
                    if (msg.characters.Count > 0)
                    {
                        // No lock yet, so the first character is locked as both old and new
                        // holder.
                        SendLockPush(User.instance.guid, User.instance.guid, m_DeviceToken);
                    }
                }
                else //如果用戶是回頭玩家
                {
                    //然後再判斷是否需要推播
                    string m_DTMD5 = string.Empty;
                    //是否有取得 DeviceToken
                    if (!string.IsNullOrEmpty(m_DeviceToken))
                    {
                        m_DTMD5 = StringTools.GetMD5ToString(m_DeviceToken);

                        Debuger.Log("m_DTMD5 : " + m_DTMD5 + "m_LastDT : " + m_LastDT);
                        if (m_DTMD5 != m_LastDT)
                        {
                            // Same MD5 check as in UpdatePlayerList, but both guids are the first
                            // character's.
                            SendLockPush(User.instance.guid, User.instance.guid, m_DeviceToken);
                        }
                    }
                }
            }

            m_nowStage.LoginGame();
        }
        else
        {
            // Normal path: build the entries, show this screen, then hide the login, create and
            // loading screens.
            UpdatePlayerList();

            UIManager.instance.GetUI<LoadingUI>().HandleProgress(0.9f);

            base.showUI();
            UIManager.instance.HideUI<LoginUI>();
            UIManager.instance.HideUI<CreatePlayerUI>();
            UIManager.instance.HideUI<LoadingUI>();

            //玩家是否設定過金庫密碼
            CheckBankPasswordSet();

            UIManager.instance.SetWaitingUIshow(false);
        }
    }

    /// <summary>
    /// The payload is converted to an int error code. Listed codes get their own message box, and
    /// any other code goes to MessageErrorCodeManager.
    /// </summary>
    private void RecvAccountMessage(object obj)
    {
        int iMessage = System.Convert.ToInt32(obj);

        MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>();

        switch ((MessageErrorCode)iMessage)
        {
            case MessageErrorCode.ACCOUNT_CHARACTER_NAME_USED:       //玩家名字被使用中
				{
					string msg = StringTable_AMFConfig.instance.GetString(10003);
					messageBox.ShowSystemWindow(msg, MessageBoxType.BOX_OK);
				}
                break;
            case MessageErrorCode.ACCOUNT_S_MORE_THAN_NAME_LENGTH:       //玩家名字過長
				{
					string msg = StringTable_AMFConfig.instance.GetString(10004);
					messageBox.ShowSystemWindow(msg, MessageBoxType.BOX_OK);
				}
                break;
            case MessageErrorCode.ACCOUNT_S_CAN_NOT_START_OR_END_WITH_ILLEGAL_CHARACTER:       //玩家名字起頭、結尾帶有空白鍵
				{
					string msg = StringTable_AMFConfig.instance.GetString(10005);
					messageBox.ShowSystemWindow(msg, MessageBoxType.BOX_OK);
				}
                break;
            case MessageErrorCode.ACCOUNT_CHARACTER_COUNT_REACH_MAX:       //角色數量已達上限
                {
                    messageBox.ShowSystemWindow("角色數量已達上限", MessageBoxType.BOX_OK);
                }
                break;
            case MessageErrorCode.GAME_SERVER_WAIT_TO_CLOSE:       //伺服器準備維護
                {
                    // After OK, the waiting overlay closes and the socket is dropped through
                    // SocketDisconnect_Form_EverySTAGE, tagged with this type's name.
                    messageBox.ShowSystemWindow("伺服器準維護中", MessageBoxType.BOX_OK, (a) =>
                    {
                        //關閉等待視窗
                        UIManager.instance.SetWaitingUIshow(false);
                        //斷線要求最上層返回主頁
                        MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(this.GetType().Name + ":" + 492);
                    });
                }
                break;
            case MessageErrorCode.ACCOUNT_CHARACTER_NOT_EXIST:
				{
					int errcode = 0;
					// The string-table id comes from the enum member's string value; errcode stays
					// 0 if parsing fails.
					int.TryParse(CommonFunc.GetStringValue(MessageErrorCode.ACCOUNT_CHARACTER_NOT_EXIST), out errcode);
					{
						string msg = StringTable_AMFConfig.instance.GetString(errcode);
                        messageBox.ShowSystemWindow(msg, MessageBoxType.BOX_OK, (a) =>
                        {
                            //關閉等待視窗
                            UIManager.instance.SetWaitingUIshow(false);
                            //斷線要求最上層返回主頁
                            MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(this.GetType().Name + ":" + 504);
                        });
					}
				}
                break;
            // All five invite-code errors share one message.
            case MessageErrorCode.ACCOUNT_INVITE_CODE_CANT_USE_SECOND_INVITE_CODE_IN_SAME_ACCOUNT:       //同一個帳號不能使用第二個邀請碼
            case MessageErrorCode.ACCOUNT_INVITE_CODE_NOT_EXIST:
            case MessageErrorCode.ACCOUNT_INVITE_CODE_CANT_USE_SELF_ACCOUNT_PLAYER_CODE:
            case MessageErrorCode.ACCOUNT_INVITE_CODE_ONLY_FIRST_PLAYER_CAN_USE_INVITE_CODE:
            case MessageErrorCode.ACCOUNT_INVITE_CODE_CANT_GET_CODE_TYPE:
                {
                    string msg = StringTable_AMFConfig.instance.GetString(21007);
                    messageBox.ShowSystemWindow(msg, MessageBoxType.BOX_OK);
                }
                break;
            default:
                MessageErrorCodeManager.instance.CheckReturnSucess(iMessage.ToString(), MessageBoxPos.Msg);
                break;
        }
    }

    #endregion

    private void RecvLoginZoneError(object obj)
    {
        LoginZoneError loginZoneError = obj as LoginZoneError;
    }

    /// <summary>
    /// The error check runs first. On failure, only lock mode and the waiting overlay are reset,
    /// and the stored holder and token stay as they were.
    /// </summary>
    private void RecvLockPush(object obj)
    {
        SUpdateLastLockPlayerAndDeviceTokenResponse msg = obj as SUpdateLastLockPlayerAndDeviceTokenResponse;

        if (!MessageErrorCodeManager.instance.CheckReturnSucess(msg.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            //失敗時仍重設一次選取狀態避免空窗
            if (ChoseLock)
            {
                SetSelectLuckPush();
            }

            UIManager.instance.SetWaitingUIshow(false);
            return;
        }

        // On success, the server's holder and token replace the stored ones, and push notification
        // is set up again with the holder's guid string.
        m_LastLockPlGuid = msg.getLastLockPlayerGUID();
        m_LastDT = msg.getDeviceToken();

        //有更改鎖定角色以後等待回來才設定 CLIENT再設定一次
        NotifyCenter.ServerPushNotifyInit(msg.getLastLockPlayerGUIDString());

        //這邊要判斷是否UPDATE成功
        if (m_LastDT == null && !string.IsNullOrEmpty(m_DeviceToken))
        {
            // These checks only log when the stored token disagrees with the current one; nothing
            // is retried.
            Debuger.Log("DeviceToken 比對不符 - 安卓");
        }
        else if (m_LastDT != null &&  m_LastDT != StringTools.GetMD5ToString(m_DeviceToken))
        {
            Debuger.Log("DeviceToken 比對不符 - IOS");
        }

        for (int i = 0; i < m_PlayerGridList.Count; i++)
        {
            // Every entry refreshes its lock mark against the new holder.
            m_PlayerGridList[i].SetLuck(m_LastLockPlGuid);
        }


        if (ChoseLock)
        {
            SetSelectLuckPush();
        }

        Debuger.Log("SendLuckPush Success");

        UIManager.instance.SetWaitingUIshow(false);
    }

    #region 遊戲選角畫面的伺服器通知Queue(Q)
    private static Queue<GameEventArgs> m_MsgQ = new Queue<GameEventArgs>();
    #endregion
}
