/*
 * Runs the character-creation screen. It shows one of two name pages, depending on whether it was
 * opened from character selection, and lets the player pick a head icon, roll a random name or
 * type an invite code. It checks the name length on the client and then sends a create request.
 * Server replies go through HandleEvent into a static queue, and MessageQueueHandle handles one
 * per Update call. Those replies either show an error box or, on success, record the new character
 * and ask the current CreatePlayerStage to log in. SetCreateFromSelect should be called before
 * showUI, because showUI reads the flags it sets.
 */
using DG.Tweening;
using System;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CreatePlayerUI : UIBase
{
    public GameObject m_FirstUserPage;
    public GameObject m_ForemSelectPage;
    private InputField m_FirstPage_NameInput;
    private InputField m_FirstPage_InviteCodeInput;
    public GameObject m_FirstPage_ConfirmBtn;
    private GameObject m_FirstPage_RandomBtn;
    private InputField m_ForemSelectPage_NameInput;
    public GameObject m_ForemSelectPage_ConfirmBtn;
    private GameObject m_ForemSelectPage_RandomBtn;
    private GameObject m_CancelBtn;
    private HeadIconSelector m_HeadIconSelector;
    private GameObject m_PhotoTakeBtn;
    /// <summary>
    /// True when opened from character selection. It decides whether cancel or Esc returns to
    /// selection or to the login stage, and whether a successful create skips SendLockPush.
    /// </summary>
    private bool m_fromSelectPlayerUI;
    /// <summary>
    /// Starts true, and after SetCreateFromSelect it is always the inverse of m_fromSelectPlayerUI.
    /// It picks the page that CheckFromSelectPage shows and whether the login flags and invite code
    /// are reset.
    /// </summary>
    private bool isFirstCreatePlayer = true;

    public CreatePlayerUI() : base(Layer.Third)
    {
    }

    public override void init()
    {
        m_FirstUserPage = this.UIGameObject.transform.Find("FirstUserPage").gameObject;
        // The child name "FromeSelectPage" has to match the hierarchy, and CheckPlayerName and
        // SelectRandomName compare parent names against this same string.
        m_ForemSelectPage = this.UIGameObject.transform.Find("FromeSelectPage").gameObject;
        m_FirstPage_NameInput = m_FirstUserPage.transform.Find("NameInput").GetComponent<InputField>();
        m_FirstPage_InviteCodeInput = m_FirstUserPage.transform.Find("InviteCodeInput").GetComponent<InputField>();
        m_FirstPage_ConfirmBtn = m_FirstUserPage.transform.Find("ConfirmBtn").gameObject;
        m_FirstPage_RandomBtn = m_FirstUserPage.transform.Find("RandomNameBtn").gameObject;
        m_ForemSelectPage_NameInput = m_ForemSelectPage.transform.Find("NameInput").GetComponent<InputField>();
        m_ForemSelectPage_ConfirmBtn = m_ForemSelectPage.transform.Find("ConfirmBtn").gameObject;
        m_ForemSelectPage_RandomBtn = m_ForemSelectPage.transform.Find("RandomNameBtn").gameObject;
        m_CancelBtn = this.UIGameObject.transform.Find("CancelBtn").gameObject;
        m_HeadIconSelector = UIGameObject.GetComponent<HeadIconSelector>();
        m_PhotoTakeBtn = UIGameObject.transform.Find("Upload_Photo").gameObject;
        // Both confirm buttons share CheckPlayerName and both random buttons share
        // SelectRandomName. Those handlers tell the pages apart by the clicked button's parent
        // name.
        EventTriggerListener.Get(m_FirstPage_ConfirmBtn).onClick += CheckPlayerName;
        ButtonEffectSoundListener.SetButtonSound(m_FirstPage_ConfirmBtn, EffectSound.UI_Confirm, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_FirstPage_RandomBtn).onClick += SelectRandomName;
        ButtonEffectSoundListener.SetButtonSound(m_FirstPage_RandomBtn, EffectSound.UI_Confirm, EffectSound.None);
        EventTriggerListener.Get(m_ForemSelectPage_ConfirmBtn).onClick += CheckPlayerName;
        ButtonEffectSoundListener.SetButtonSound(m_ForemSelectPage_ConfirmBtn, EffectSound.UI_Confirm, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_ForemSelectPage_RandomBtn).onClick += SelectRandomName;
        ButtonEffectSoundListener.SetButtonSound(m_ForemSelectPage_RandomBtn, EffectSound.UI_Confirm, EffectSound.None);
        EventTriggerListener.Get(m_CancelBtn).onClick += ChangeSelectPlayerUI;
        ButtonEffectSoundListener.SetButtonSound(m_CancelBtn, EffectSound.UI_Close, EffectSound.UI_Choose);
        // The lambda ignores the clicked object, and ShowPhotoTakeUI ignores its flag.
        EventTriggerListener.Get(m_PhotoTakeBtn).onClick += (obj) => { ShowPhotoTakeUI(true); };
        ButtonEffectSoundListener.SetButtonSound(m_PhotoTakeBtn, EffectSound.UI_Close, EffectSound.UI_Choose);

        // 規則說明
        EventListener.Get(GetUIComponent<Button>("FirstUserPage/RuleBtn")).Add((o) =>
        {
            GetUIComponent<GameObject>("RulleWindow").SetActive(true);

            // Esc is registered while the rules window is open, so Esc closes the window first
            // (see Esc). Both close paths below unregister it.
            HotKeyManager.Escmanger.Add(Esc);
        }, EventTriggerType.PointerClick);

        ButtonEffectSoundListener.SetButtonSound(GetUIComponent<GameObject>("FirstUserPage/RuleBtn"),
            EffectSound.UI_Pick, EffectSound.None);

        EventListener.Get(GetUIComponent<Button>("RulleWindow/Frame/Btn_Close")).Add((o) =>
        {
            GetUIComponent<GameObject>("RulleWindow").SetActive(false);

            HotKeyManager.Escmanger.Remove(Esc);
        }, EventTriggerType.PointerClick);

        ButtonEffectSoundListener.SetButtonSound(GetUIComponent<GameObject>("RulleWindow/Frame/Btn_Close"),
            EffectSound.UI_Pick, EffectSound.None);

        //遮罩關閉
        EventListener.Get(GetUIComponent<Image>("RulleWindow/Mask")).Add((o) =>
        {
            GetUIComponent<GameObject>("RulleWindow").SetActive(false);

            HotKeyManager.Escmanger.Remove(Esc);
        }, EventTriggerType.PointerClick);

        ButtonEffectSoundListener.SetButtonSound(GetUIComponent<GameObject>("RulleWindow/Mask"),
            EffectSound.UI_Pick, EffectSound.None);

        // The invite code field is upper-cased on every change.
        m_FirstPage_InviteCodeInput.onValueChanged.AddListener(CheckInviteCodeUpper);
        MultiCountry_UIConfig.CreatePlayerUI_RandomNameSwitch(m_FirstPage_RandomBtn);
        MultiCountry_UIConfig.CreatePlayerUI_RandomNameSwitch(m_ForemSelectPage_RandomBtn);
    }

    public override void showUI()
    {
        // CheckFromSelectPage runs before base.showUI so that the right page and cleared fields
        // are already in place when the panel appears.
        CheckFromSelectPage();
        base.showUI();

        HotKeyManager.TextInput = true;

        HotKeyManager.Escmanger.Add(Esc);

        // Server listeners are added on each show and removed in hideUI, so replies are queued
        // only while the screen is shown.
        AddListener();
    }

    public override void Update(float dt)
    {
        // Each frame processes at most one queued server message.
        this.MessageQueueHandle();
    }

    private void CheckInviteCodeUpper(string value)
    {
        // The passed value is ignored. The field's own text is rewritten in upper case, so
        // CreatePlayer always reads an upper-case code.
        m_FirstPage_InviteCodeInput.text = m_FirstPage_InviteCodeInput.text.ToUpper();
    }

    private void CheckFromSelectPage()
    {
        // The head icon selection is reset before a page is chosen, on every show.
        CheckSelections();

        m_FirstUserPage.SetActive(false);
        m_ForemSelectPage.SetActive(false);
        // Only the first-create page clears the invite code and the two LoginConfig flags. The
        // selection page clears just its own name field.
        if (isFirstCreatePlayer)
        {
            m_FirstPage_NameInput.text = string.Empty;
            m_FirstPage_InviteCodeInput.text = string.Empty;
            LoginConfig.IsSetPassword = false;
            LoginConfig.IshasFirstRewardPlayer = false;
            m_FirstUserPage.SetActive(true);
        }
        else
        {
            m_ForemSelectPage_NameInput.text = string.Empty;
            m_ForemSelectPage.SetActive(true);
        }
        var photoTakerUI = UIManager.instance.GetUI<PhotoTakerUI>(true);
        // Each show calls NewRoleUploadImg(false). Only a successful create with a "custom" icon
        // calls it with true.
        photoTakerUI.NewRoleUploadImg(false);

        // This runs after CheckSelections, so facePhotoChangeCost decides the photo button's final
        // visibility over the Facebook check. For example, a cost of -1 hides it and 0 shows it.
        m_PhotoTakeBtn.SetActive(LoginConfig.facePhotoChangeCost >= 0);
    }

    private void CheckSelections()
    {
        //是否有FB登入  有的話頭跟FB走  沒有的話預設走1號頭
        if (string.IsNullOrEmpty(FacebookController.Instance.UserData.id))
        {
            m_HeadIconSelector.InitSelection(true, HeadIconSelector.emImageType.Icon_1, HeadIconSelector.emSourceType.Unknow);
            m_PhotoTakeBtn.gameObject.SetActive(true);
        }
        else
        {
            m_HeadIconSelector.InitSelection(true, HeadIconSelector.emImageType.OtherSource, HeadIconSelector.emSourceType.FacebookImg);
            m_PhotoTakeBtn.gameObject.SetActive(false);
        }
    }
    private void Esc()
    {
        // The first Esc only closes an open rules window. A later Esc leaves the screen,
        // unregisters Esc and clears the Enter hotkey.
        if (GetUIComponent<GameObject>("RulleWindow").activeSelf)
        {
            GetUIComponent<GameObject>("RulleWindow").SetActive(false);
        }
        else
        {
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Close);
            ChangeSelectPlayerUI(null);
            HotKeyManager.Escmanger.Remove(Esc);
            HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
        }
    }
    private void MessageBoxAddEsc()
    {
    }

    private void MessageBoxRemoveEsc(object obj)
    {
        HotKeyManager.Escmanger.Remove(MessageBoxAddEsc);
    }

    /// <summary>
    /// 檢查名稱
    /// </summary>
    public void CheckPlayerName(GameObject obj)
    {
        var nameInput = string.Empty;
        // The clicked button's parent name picks the field to read. An unknown parent, or an empty
        // field, leaves an empty string, which falls into the empty-name branch.
        Func<string> Inputster = delegate ()
        {
            switch (obj.transform.parent.name)
            {
                case "FirstUserPage":
                    if (!string.IsNullOrEmpty(m_FirstPage_NameInput.text))
                    {
                        nameInput = m_FirstPage_NameInput.text;
                    }
                    break;

                case "FromeSelectPage":
                    if (!string.IsNullOrEmpty(m_ForemSelectPage_NameInput.text))
                    {
                        nameInput = m_ForemSelectPage_NameInput.text;
                    }
                    break;
            }
            return nameInput;
        };
        var inputStr = Inputster();
        if (string.IsNullOrEmpty(inputStr))
        {
            var showstring = StringTable_AMFConfig.instance.GetString(1205001);
            var messageBox = UIManager.instance.GetUI<MessageBoxUI>(true);
            messageBox.ShowSystemWindow(showstring, MessageBoxType.BOX_OK);
        }
        else if (inputStr.Length > 12)
        {
            // More than 12 UTF-16 chars is rejected outright, before any byte weighting.
            var showstring = StringTable_AMFConfig.instance.GetString(9000094);
            var messageBox = UIManager.instance.GetUI<MessageBoxUI>(true);
            messageBox.ShowSystemWindow(showstring, MessageBoxType.BOX_OK);
        }
        else if (inputStr.Length <= 6)
        {
            //6個字以下直接送DB驗證名稱重複
            CreatePlayer(inputStr);
        }
        else
        {
            // For 7 to 12 chars, each char whose UTF-8 form is longer than one byte weighs 2 and
            // the rest weigh 1. For example, 7 ASCII letters weigh 7 and pass, while 7 CJK chars
            // weigh 14 and are rejected. Names of 6 chars or fewer skip this, since even 6
            // double-weight chars reach only 12.
            var c = inputStr.ToCharArray();
            int eachLetterLength = 0;
            for (int i = 0; i < c.Length; i++)
            {
                if (Encoding.UTF8.GetBytes(c[i].ToString()).Length > 1)
                {
                    eachLetterLength += 2;
                }
                else
                {
                    eachLetterLength += 1;
                }
            }

            if (eachLetterLength > 12)
            {
                var showstring = StringTable_AMFConfig.instance.GetString(9000094);
                var messageBox = UIManager.instance.GetUI<MessageBoxUI>(true);
                messageBox.ShowSystemWindow(showstring, MessageBoxType.BOX_OK);
            }
            else
            {
                CreatePlayer(inputStr);
            }
        }
    }

    /// <summary>
    /// 建立角色請求
    /// </summary>
    private void CreatePlayer(string name)
    {
        // The loading UI stays up until a S_ACCOUNT_MESSAGE reply hides it in MessageQueueHandle.
        var loadingUI = UIManager.instance.GetUI<LoadingUI>(true);
        loadingUI.showUI();
        //是否選取性別是男
        var isMale = m_HeadIconSelector.IsSelectMale();
        //選取選用頭像名稱
        var iconSelect = m_HeadIconSelector.NowSelect();
        if (iconSelect == "custom")
        {
            // A "custom" photo icon is sent as the selector's default icon name. The photo upload
            // is triggered only after the success reply.
            iconSelect = m_HeadIconSelector.GetDefaultIconName();
        }
        //邀請碼
        var InviteCodeInput = m_FirstPage_InviteCodeInput.text;
        // The invite code is always read from the first page's field, even when the selection page
        // is shown, where CheckFromSelectPage does not clear it.
        CAccountCharacterCreateRequest msg = new CAccountCharacterCreateRequest(name, isMale, iconSelect, InviteCodeInput);
        // CreatePlayerTimeOutCB is passed as the timeout callback. If send returns false, string
        // 10000 is shown, and both its OK and close actions call ClickBackToLogin.
        var returnResult = MessageHandler.instance.send(MessageTypeID.C_ACCOUNT_CHARACTER_CREATE_REQUEST, msg, CreatePlayerTimeOutCB);
        if (!returnResult)
        {
            var messageBox = UIManager.instance.GetUI<MessageBoxUI>(true);
            string stringText = StringTable_AMFConfig.instance.GetString(10000);
            messageBox.ShowSystemWindow(stringText, MessageBoxType.BOX_OK,
                                MessageHandler.instance.ClickBackToLogin,
                                null, null, null, false, MessageHandler.instance.ClickBackToLogin);
        }
    }

    /// <summary>
    /// 建立角色超時處理
    /// </summary>
    private void CreatePlayerTimeOutCB(object obj)
    {
        // A timeout gives the same message and the same back-to-login actions as a failed send.
        var messageBox = UIManager.instance.GetUI<MessageBoxUI>(true);
        string stringText = StringTable_AMFConfig.instance.GetString(10000);
        messageBox.ShowSystemWindow(stringText, MessageBoxType.BOX_OK,
                            MessageHandler.instance.ClickBackToLogin,
                            null, null, null, false, MessageHandler.instance.ClickBackToLogin);
    }

    /// <summary>
    /// BACK TO LOGIN GAME STAGE
    /// </summary>
    private void BackToLoginStage(object obj)
    {
        MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", GetType().Name, 363), ChangeStageParamater.Value.NONE);
    }

    private void ChangeSelectPlayerUI(GameObject obj)
    {
        // The stage is acted on only when the current stage is a CreatePlayerStage. Esc and the
        // Enter hotkey are cleared in either case.
        var stage = StageManager.instance.getNowStage() as CreatePlayerStage;
        if (stage != null)
        {
            if (m_fromSelectPlayerUI)
            {
                stage.OpenSelectPlayerUI();
            }
            else
            {
                stage.goBackLoginStage();
            }
        }
        HotKeyManager.Escmanger.Remove(Esc);

        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
    }

    private void ShowPhotoTakeUI(bool _show)
    {
        var photoTakerUI = UIManager.instance.GetUI<PhotoTakerUI>(true);
        // The head icon selector is handed to the photo UI inside its show arguments.
        photoTakerUI.showUI(new object[] { m_HeadIconSelector });
    }

    /// <summary>
    /// 隨機選一個名稱
    /// </summary>
    private void SelectRandomName(GameObject obj)
    {
        // The random name depends on the gender the selector currently reports and goes into the
        // page whose button was clicked.
        switch (obj.transform.parent.name)
        {
            case "FirstUserPage":
                m_FirstPage_NameInput.text = AnyName_AMFConfig.instance.GetRandomName(m_HeadIconSelector.IsSelectMale());
                break;

            case "FromeSelectPage":
                m_ForemSelectPage_NameInput.text = AnyName_AMFConfig.instance.GetRandomName(m_HeadIconSelector.IsSelectMale());
                break;
        }
    }

    public void SetCreateFromSelect(bool fromSelect)
    {
        // Both flags are set together, so exactly one of the two page modes is active.
        isFirstCreatePlayer = !fromSelect;
        m_fromSelectPlayerUI = fromSelect;
    }

    public override void hideUI()
    {
        // Listeners are removed before base.hideUI, so no further replies are queued after the
        // screen is hidden.
        RemoveListener();
        HotKeyManager.Escmanger.Remove(Esc);
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
        base.hideUI();
    }

    /// <summary>
    /// Static, so every instance of this UI shares one queue.
    /// </summary>
    static ConcurrentQueue<GameEventArgs> m_MsgQ = new ConcurrentQueue<GameEventArgs>();

    public override bool HandleEvent(GameEventArgs evt)
    {
        // The event is only queued and accepted here. MessageQueueHandle handles it later from
        // Update.
        m_MsgQ.Enqueue(evt);
        return true;
    }

    private void AddListener()
    {
        this.addEventListener(MessageTypeID.S_ACCOUNT_MESSAGE, this);
        this.addEventListener(MessageTypeID.S_ACCOUNT_CHARACTER_CREATE_SUCCESS, this);
    }

    private void RemoveListener()
    {
        this.removeEventListener(MessageTypeID.S_ACCOUNT_MESSAGE, this);
        this.removeEventListener(MessageTypeID.S_ACCOUNT_CHARACTER_CREATE_SUCCESS, this);
    }

    private void MessageQueueHandle()
    {
        // An empty queue returns early, so the dequeued event below is never read from an empty
        // queue.
        if (m_MsgQ.Count == 0)
            return;

        GameEventArgs newMessageEvent = null;
        m_MsgQ.TryDequeue(out newMessageEvent);

        switch ((MessageTypeID)newMessageEvent.messageId)
        {
            case MessageTypeID.S_ACCOUNT_MESSAGE:
                {
                    // Any account message cancels the create request's timeout, which was
                    // registered under the success message id.
                    MessageHandler.instance.RemoveTimeoutCB(MessageTypeID.S_ACCOUNT_CHARACTER_CREATE_SUCCESS);
                    var loadingUI = UIManager.instance.GetUI<LoadingUI>(true);
                    loadingUI.hideUI();
                    var MessageUI = UIManager.instance.GetUI<MessageBoxUI>(true);
                    var photoTakerUI = UIManager.instance.GetUI<PhotoTakerUI>(true);
                    photoTakerUI.NewRoleUploadImg(false);
                    var sAccountMessageData = newMessageEvent.data as SAccountMessageData;
                    MessageErrorCode errorCode = (MessageErrorCode)sAccountMessageData.getErrorCode();
                    // int.TryParse sets errorcodeValue to 0 when the text does not parse, so -1
                    // never reaches GetString.
                    int errorcodeValue = -1;
                    int.TryParse(CommonFunc.GetStringValue(errorCode), out errorcodeValue);
                    string OKmessage = StringTable_AMFConfig.instance.GetString(errorcodeValue);
                    switch (errorCode)
                    {
                        case MessageErrorCode.ACCOUNT_CHARACTER_NAME_USED:
                            // Each known error uses the table text for its own code. When that
                            // text is empty it falls back to the fixed string id shown here.
                            OKmessage = string.IsNullOrEmpty(OKmessage) ? StringTable_AMFConfig.instance.GetString(10003) : OKmessage;
                            MessageUI.ShowSystemWindow(OKmessage, MessageBoxType.BOX_OK);
                            break;
                        case MessageErrorCode.ACCOUNT_S_MORE_THAN_NAME_LENGTH:
                            OKmessage = string.IsNullOrEmpty(OKmessage) ? StringTable_AMFConfig.instance.GetString(10004) : OKmessage;
                            MessageUI.ShowSystemWindow(OKmessage, MessageBoxType.BOX_OK);
                            break;
                        case MessageErrorCode.ACCOUNT_S_CAN_NOT_START_OR_END_WITH_ILLEGAL_CHARACTER:
                            OKmessage = string.IsNullOrEmpty(OKmessage) ? StringTable_AMFConfig.instance.GetString(10005) : OKmessage;
                            MessageUI.ShowSystemWindow(OKmessage, MessageBoxType.BOX_OK);
                            break;
                        case MessageErrorCode.ACCOUNT_CHARACTER_COUNT_REACH_MAX:
                            OKmessage = string.IsNullOrEmpty(OKmessage) ? StringTable_AMFConfig.instance.GetString(6008401) : OKmessage;
                            MessageUI.ShowSystemWindow(OKmessage, MessageBoxType.BOX_OK);
                            break;
                        case MessageErrorCode.GAME_SERVER_WAIT_TO_CLOSE:
                            OKmessage = string.IsNullOrEmpty(OKmessage) ? StringTable_AMFConfig.instance.GetString(6008402) : OKmessage;
                            // Only this error's OK action hides the waiting UI and disconnects the
                            // socket.
                            MessageUI.ShowSystemWindow(OKmessage, MessageBoxType.BOX_OK, (object obj) =>
                            {
                                UIManager.instance.SetWaitingUIshow(false, 0);
                                MessageHandler.instance.SocketDisconnect_Form_EverySTAGE(string.Format("{0}:{1}", GetType().Name, 487), ChangeStageParamater.Value.NONE);
                            }, null, null, null, false);
                            break;
                        // All five invite-code errors share one fallback message.
                        case MessageErrorCode.ACCOUNT_INVITE_CODE_CANT_USE_SECOND_INVITE_CODE_IN_SAME_ACCOUNT:
                        case MessageErrorCode.ACCOUNT_INVITE_CODE_NOT_EXIST:
                        case MessageErrorCode.ACCOUNT_INVITE_CODE_CANT_USE_SELF_ACCOUNT_PLAYER_CODE:
                        case MessageErrorCode.ACCOUNT_INVITE_CODE_ONLY_FIRST_PLAYER_CAN_USE_INVITE_CODE:
                        case MessageErrorCode.ACCOUNT_INVITE_CODE_CANT_GET_CODE_TYPE:
                            OKmessage = string.IsNullOrEmpty(OKmessage) ? StringTable_AMFConfig.instance.GetString(6008403) : OKmessage;
                            MessageUI.ShowSystemWindow(OKmessage, MessageBoxType.BOX_OK);
                            break;
                        case MessageErrorCode.LOGIN_INVITE_CODE_IS_LOCKED:
                            int lockTime = sAccountMessageData.getInviteCodeUnlockTime();
                            var unlockTime = TimerManager.instance.TransStringTimeTotal(lockTime, 10000000);
                            // When table text exists it is used as a format string with the unlock
                            // time as {0}. Otherwise the bare unlock time is shown.
                            OKmessage = string.IsNullOrEmpty(OKmessage) ? unlockTime : string.Format(OKmessage, unlockTime);
                            MessageUI.ShowSystemWindow(OKmessage, MessageBoxType.BOX_OK);
                            break;
                        default:
                            // Codes not listed above are passed by name to
                            // MessageErrorCodeManager.
                            MessageErrorCodeManager.instance.CheckReturnSucess(errorCode.ToString());
                            break;
                    }

                    break;
                }
            case MessageTypeID.S_ACCOUNT_CHARACTER_CREATE_SUCCESS:
                {
                    // Success data must be a GUID. Anything else only logs an error, and the
                    // screen stays as it is.
                    var playerGuid = newMessageEvent.data as GUID;
                    if (playerGuid != null)
                    {
                        // Only a "custom" icon sets the photo UI to upload the new character's
                        // image.
                        if (m_HeadIconSelector.NowSelect() == "custom")
                        {
                            var photoTakerUI = UIManager.instance.GetUI<PhotoTakerUI>(true);
                            photoTakerUI.NewRoleUploadImg(true);
                        }
                        else
                        {
                            var photoTakerUI = UIManager.instance.GetUI<PhotoTakerUI>(true);
                            photoTakerUI.NewRoleUploadImg(false);
                        }
                        int playerCountValue;
                        // If userRoleCount does not parse, the count starts from 0, so it becomes
                        // 1.
                        int.TryParse(LoginConfig.userRoleCount, out playerCountValue);
                        playerCountValue++;
                        if (!m_fromSelectPlayerUI)//新增完正要進第一次進遊戲直接進場
                        {
                            var SelectPlayerUI = UIManager.instance.InitUIUnit<SelectPlayerUI>();
                            var regidid = FirebaseManager.GetDeviceToken();
                            // Only the first-create path sends this, passing the new GUID twice
                            // along with the device token.
                            SelectPlayerUI.SendLockPush(playerGuid, playerGuid, regidid);
                        }
                        LoginConfig.userRoleCount = playerCountValue.ToString();
                        // The new character's GUID is stored before the stage is asked to log in.
                        User.instance.guid = playerGuid;
                        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = null;
                        var stage = StageManager.instance.getNowStage() as CreatePlayerStage;
                        if (stage != null)
                        {
                            stage.LoginGame();
                        }
                    }
                    else
                    {
                        Debuger.LogError("S_ACCOUNT_CHARACTER_CREATE_SUCCESS: playerGuid is null.");
                    }
                    break;
                }
            default:
                // Message ids other than the two handled above are passed to
                // MessageErrorCodeManager.
                MessageErrorCodeManager.instance.CheckReturnSucess(newMessageEvent.messageId.ToString());
                break;
        }
    }
}
