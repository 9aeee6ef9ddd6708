/*
 * Runs the invite-friend window. `init` caches child objects and binds buttons. `showUI` checks
 * the player's level, shows the window and selects tab 1, and each tab change asks the server for
 * data. The tab 1 response sets `m_PlayerType`, which decides whether tabs 2 and 3 stay visible
 * and which friend page tab 3 uses. A separate SMS panel loads device contacts into an
 * `InfiniteScroll` and lets the user tick entries held in `InviteFriendEntry.Friendlist`. It then
 * sends one SMS per distinct selected number, first requesting invite codes through a one-shot
 * callback when `IsInvite` is true.
 */
using Assets.Script;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CommonConfigExtend;

public class InviteFriendUI : UIBase
{
    public InviteFriendUI() : base(Layer.Third){}

    private GameObject m_CloseBtn;
    private GameObject m_MaskBG;
    private GameObject m_MailInviteBtn;
    private GameObject m_SMSInviteBtn;
    private GameObject m_FBInviteBtn;
    private GameObject m_InvitorFriendGrid;
    private GameObject m_InvitorFriendItem;

    private const int DefaultPageItemCount = 10;

    /// <summary>
    /// Refilled by `Getcontactlist` each time the SMS panel opens; `TurntoDirectory` reads it to
    /// build row data.
    /// </summary>
    private List<Assets.Script.Contact> contactlist = null;
    private GameObject m_smsEntry;
    private GameObject m_Selectall;
    private GameObject m_selectalltick;
    private GameObject allcheckbox;
    private GameObject  smsclose;
    private GameObject SMS;
    private GameObject SendSMS;
    private GameObject SmsMask;

    private InfiniteScroll scroll;

    private GameObject Tab1;
    private GameObject Tab2;
    private GameObject Tab3;
    private GameObject PlayerInvite;
    private GameObject DistributorInvite;
    private GameObject FriendInvite;
    private GameObject FriendInvite1;
    private GameObject IOS_Mask;
    private int TotalItemCount = 100; // 假设总共100条数据
    /// <summary>
    /// Minimum user level for `IsInvite`; for example, level 49 leaves it false and level 50 sets
    /// it true.
    /// </summary>
    private const int InviteLv = 50;
    private bool IsInvite = false;
    private bool IsdistributorInvite = false;
    /// <summary>
    /// One-shot action run after a successful invite-code response; `ClickSendSMS` stores
    /// `sendToSMS` here so sending waits for the codes.
    /// </summary>
    private Action recvInviteCodeEvent;
    /// <summary>
    /// Filled from the distributor response; `m_canuseNum` is total minus used, for example total 6
    /// and used 2 give 4, and `getCanuseNum` returns it.
    /// </summary>
    private int m_totalNum;
    private int m_usedNum;
    private int m_canuseNum;
    /// <summary>
    /// Set only by `RecvInviteCode`; until a response arrives it is 0, so `OnChangeTag` treats the
    /// player as not type 2.
    /// </summary>
    private int m_PlayerType;

    public override void init()
    {
        m_CloseBtn = UIGameObject.transform.Find("CloseBtn").gameObject;
        m_MaskBG = UIGameObject.transform.Find("BG/Mask").gameObject;
        m_MailInviteBtn = UIGameObject.transform.Find("MailInviteBtn").gameObject;
        m_SMSInviteBtn = UIGameObject.transform.Find("SMSInviteBtn").gameObject;
        m_FBInviteBtn = UIGameObject.transform.Find("FBInviteBtn").gameObject;
        Tab1 = UIGameObject.transform.Find("Tab/Tab1").gameObject;
        Tab2 = UIGameObject.transform.Find("Tab/Tab2").gameObject;
        Tab3 = UIGameObject.transform.Find("Tab/Tab3").gameObject;
        PlayerInvite = UIGameObject.transform.Find("Page/PlayerInvite").gameObject;
        DistributorInvite = UIGameObject.transform.Find("Page/distributorInvite").gameObject;
        FriendInvite = UIGameObject.transform.Find("Page/FriendInvite").gameObject;
        FriendInvite1 = UIGameObject.transform.Find("Page/FriendInvite1").gameObject;
        IOS_Mask = UIGameObject.transform.Find("IOS_Mask").gameObject;
        // The three player slots `Invite0` to `Invite2` start with copy buttons hidden;
        // `SetInivteStatus` shows a copy button only for an unused, non-empty code.
        for (int i = 0; i < 3; i++)
        {
            var CopyBtn = PlayerInvite.transform.Find(string.Format("Invite{0}/CopyBtn", i)).gameObject;
            CopyBtn.SetActive(false);
        }
        
        // Template prefab for the SMS contact rows that the scroll creates.
        m_smsEntry = ResourceCenter.instance.getResource("FriendEntry", ".prefab", "Prefabs/UI/") as GameObject;
        SMS = UIGameObject.transform.Find("SMS").gameObject;
        SmsMask = SMS.transform.Find("Mask").gameObject;
        m_Selectall = SMS.transform.Find("SelectAll").gameObject;
        m_selectalltick = m_Selectall.transform.Find("tick").gameObject;
        smsclose = SMS.transform.Find("SMSCloseBtn").gameObject;
        allcheckbox = m_Selectall.transform.Find("Allcheckbox").gameObject;
        SendSMS = SMS.transform.Find("SendSMS").gameObject;
        scroll = UIGameObject.transform.Find("SMS/ScrollGrid").GetComponent<InfiniteScroll>();

        EventTriggerListener.Get(m_CloseBtn).onClick += ClickeCloseBtn;
        ButtonEffectSoundListener.SetButtonSound(m_CloseBtn, EffectSound.UI_Close, EffectSound.UI_Choose);
        EventTriggerListener.Get(m_MaskBG).onClick += ClickeCloseBtn;
        ButtonEffectSoundListener.SetButtonSound(m_MaskBG, EffectSound.UI_Close, EffectSound.None);
        EventTriggerListener.Get(m_MailInviteBtn).onClick += MailInvite;
        ButtonEffectSoundListener.SetButtonSound(m_MailInviteBtn, EffectSound.UI_Confirm, EffectSound.None);
        EventTriggerListener.Get(m_SMSInviteBtn).onClick += SMSInvite;
        ButtonEffectSoundListener.SetButtonSound(m_SMSInviteBtn, EffectSound.UI_Confirm, EffectSound.None);
        EventTriggerListener.Get(m_FBInviteBtn).onClick += FBInvite;
        ButtonEffectSoundListener.SetButtonSound(m_FBInviteBtn, EffectSound.UI_Confirm, EffectSound.None);
        EventTriggerListener.Get(SendSMS).onClick += ClickSendSMS;
        ButtonEffectSoundListener.SetButtonSound(SendSMS, EffectSound.UI_Confirm, EffectSound.None);
        EventTriggerListener.Get(SmsMask).onClick += ClickCloseSms;
        ButtonEffectSoundListener.SetButtonSound(smsclose, EffectSound.UI_Confirm, EffectSound.None);
        EventTriggerListener.Get(smsclose).onClick += ClickCloseSms;
        ButtonEffectSoundListener.SetButtonSound(smsclose, EffectSound.UI_Confirm, EffectSound.None);
        EventTriggerListener.Get(allcheckbox).onClick += Smsallcheckbox;
        ButtonEffectSoundListener.SetButtonSound(allcheckbox, EffectSound.UI_Confirm, EffectSound.None);
        // Each tab passes its 1-based index to `OnChangeTag`, which shows the matching page and
        // starts its request.
        Tab1.GetComponent<Button>().onClick.AddListener(() =>
        {
            OnChangeTag(1);
        });
        Tab2.GetComponent<Button>().onClick.AddListener(() =>
        {
            OnChangeTag(2);
        });
        Tab3.GetComponent<Button>().onClick.AddListener(() =>
        {
            OnChangeTag(3);
        });
        // Select-all and send stay hidden until `Initscrolldata` has loaded contacts.
        m_Selectall.SetActive(false);
        SendSMS.SetActive(false);
        IOS_Mask.SetActive(false);
        // The country config can make the SMS invite button non-interactable.
        if (MultiCountry_UIConfig.InviteFriendUI_CheckCloseSmsBtn())
        {
            m_SMSInviteBtn.GetComponent<Button>().interactable = false;
        }

    }

    public override void showUI()
    {
        // `checkUserLv` also shows the base window and selects tab 1; the Escape hotkey is
        // registered afterwards.
        checkUserLv();  // 检测玩家等级
        HotKeyManager.Escmanger.Add(hideUI);
    }

    public override void hideUI()
    {
        CloseUI(null);
    }

    public int getCanuseNum()
    {
        return m_canuseNum;
    }
    public override void Update(float dt)
    {

    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        // Reports every event as handled without acting on it.
        return true;
    }

    private void checkUserLv()
    {

        if (User.instance.userData.Level >= InviteLv)
        {
            IsInvite = true;
        }
        else
        {
            IsInvite = false;
        }
        // The window is shown before tab 1 is selected, and that selection issues the first
        // request.
        base.showUI();
        OnChangeTag(1);
    }

    public void ReqInviteCode()
    {
        // The waiting overlay shown here is hidden at the end of `RecvInviteCode` whether or not
        // the response succeeded.
        UIManager.instance.SetWaitingUIshow(true,8000137);
        MessageHandler.instance.send(MessageTypeID.C_LOBBY_GET_INVITE_CODE_REQUEST, MessageTypeID.S_LOBBY_GET_INVITE_CODE_RESPONSE, null, RecvInviteCode);
    }
    private void ReqDistributorInviteCode()
    {
        UIManager.instance.SetWaitingUIshow(true, 8000137);
        // The request payload is a single byte value.
        byte data = (byte)6;
        MessageHandler.instance.send(MessageTypeID.C_INVITE_CODE_GET_DISTRIBUTOR_INVITE_CODE_REQUEST, MessageTypeID.S_INVITE_CODE_GET_DISTRIBUTOR_INVITE_CODE_RESPONSE, data, RecvDistributorInvite);
    }
    private void RecvInviteCode(object obj)
    {
        SGetInviteCodeResponse response = obj as SGetInviteCodeResponse;
        // On a failed error code the check shows a message, nothing is updated and any pending
        // callback stays stored.
        if (MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            if (response.getInviteCodeDatas() != null)
            {
                // Code i fills child `Invite{i}` under `PlayerInvite`, in response order.
                for (int i = 0; i < response.getInviteCodeDatas().Count; i++)
                {
                    GameObject Invite = PlayerInvite.transform.Find(string.Format("Invite{0}", i)).gameObject;    
                    SetInivteStatus(Invite, response.getInviteCodeDatas()[i]);
                }
            }
            m_PlayerType = response.getPlayerType();
            // Types 1, 2 and 4 show tabs 2 and 3, and any other type hides them; both branches
            // hide the friend pages until tab 3 is picked.
            if (m_PlayerType == 1 || m_PlayerType == 2 || m_PlayerType == 4)
            {
                IsdistributorInvite = true;
                Tab2.SetActive(true);
                Tab3.SetActive(true);
                FriendInvite.SetActive(false);
                FriendInvite1.SetActive(false);
            }
            else
            {
                IsdistributorInvite = false;
                Tab2.SetActive(false);
                Tab3.SetActive(false);
                FriendInvite.SetActive(false);
                FriendInvite1.SetActive(false);
            }
            if (recvInviteCodeEvent != null)
            {
                // The callback is cleared before it is invoked, so it runs once even if it starts
                // another request.
                Action callback = recvInviteCodeEvent;
                recvInviteCodeEvent = null;
                callback();
            }
        }
        UIManager.instance.SetWaitingUIshow(false, 0);
    }
    private void RecvDistributorInvite(object obj)
    {
        SGetInviteCodeResponse response = obj as SGetInviteCodeResponse;
        if (MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            // All six distributor slots are hidden first, so slots from an earlier, longer list do
            // not linger.
            for (int i = 0; i < 6; i++)
            {
                GameObject Invite = DistributorInvite.transform.Find(string.Format("Invite/Invite{0}", i)).gameObject;
                Invite.SetActive(false);
            }
            if (response.getInviteCodeDatas() != null)
            {
                // `IsuseAll` is true when used is at least total; for example, used 3 of total 3
                // shows the `AllUse` panel, while used 1 of 3 shows the slots.
                bool IsuseAll = response.getUsedNum() < response.getTotalNum() ? false : true;
                Text Numtext  = DistributorInvite.transform.Find("InviteNum").gameObject.GetComponent<Text>();
                GameObject Invite = DistributorInvite.transform.Find("Invite").gameObject;
                GameObject UseAll = DistributorInvite.transform.Find("AllUse").gameObject;
                m_usedNum = response.getUsedNum();
                m_totalNum = response.getTotalNum();
                m_canuseNum = (int)m_totalNum - m_usedNum;
                // String 1404031 is formatted with total first and used second.
                Numtext.text = string.Format(StringTable_AMFConfig.instance.GetString(1404031), m_totalNum, m_usedNum);
                if (!IsuseAll)
                {
                   // Only the first Count slots are re-enabled and filled; the rest stay hidden
                   // from the loop above.
                   for (int i = 0; i < response.getInviteCodeDatas().Count; i++)
                   {
                       GameObject DistributorInviteObj = DistributorInvite.transform.Find(string.Format("Invite/Invite{0}", i)).gameObject;
                        DistributorInviteObj.SetActive(true);
                        SetInivteStatus(DistributorInviteObj, response.getInviteCodeDatas()[i]);
                   }
                   Invite.SetActive(true);
                   UseAll.SetActive(false);
                }
                else
                {
                    Invite.SetActive(false);
                    UseAll.SetActive(true);
                }


               
            }
        }
        UIManager.instance.SetWaitingUIshow(false, 0);
    }
    /// <summary>
    /// Resets one slot from a code entry. A used code shows the `receive` marker and no copy
    /// button. An unused code with text shows the copy button. An unused empty code shows neither,
    /// and its `Code` text is cleared.
    /// </summary>
    private void SetInivteStatus(GameObject obj, InviteCodeData data)
    {

        GameObject CopyBtn = obj.transform.Find("CopyBtn").gameObject;
        CopyBtn.SetActive(false);
        if (!string.IsNullOrEmpty(data.getInviteCode()))
        {
            Text code = obj.transform.Find("Code").GetComponent<Text>();
            code.text = data.getInviteCode();
        }
        else
        {
            Text code = obj.transform.Find("Code").GetComponent<Text>();
            code.text = string.Empty;
            obj.transform.Find("receive").gameObject.SetActive(false);
            obj.transform.Find("CopyBtn").gameObject.SetActive(false);
        }
            
        if (data.getisUsed())       //此Code已被使用
        {
            GameObject Receive = obj.transform.Find("receive").gameObject;//领取之点击框
            Receive.SetActive(true);
            GameObject Copy = obj.transform.Find("CopyBtn").gameObject;   //复制按钮
            Copy.SetActive(false);
        }
        else
        {
            GameObject Receive = obj.transform.Find("receive").gameObject;//领取之点击框
            Receive.SetActive(false);
            if (string.IsNullOrEmpty(data.getInviteCode()))
            {
                GameObject Copy = obj.transform.Find("CopyBtn").gameObject;   //复制按钮
                Copy.SetActive(false);
            }
            else
            {
                GameObject Copy = obj.transform.Find("CopyBtn").gameObject;   //复制按钮
                Copy.SetActive(true);
            }



        }

    }
    private void postToFaceBook()
    {
        // Sets `LoginConfig.IsPostFBStatus` before starting the timeline share.
        LoginConfig.IsPostFBStatus = true;
        FacebookController.Instance.CallFBShareTimeLine();
    }
    /// <summary>
    /// Sends the same localized message, string 1309004, to each distinct selected number and logs
    /// each send result. It then hides the overlay and closes the SMS panel; contact names are not
    /// used in the text.
    /// </summary>
    private void sendToSMS()
    {
        string SSSS = string.Empty;
        SSSS = StringTable_AMFConfig.instance.GetString(1309004);
        Dictionary<string, string> Smslist = GetSmslist();   
        foreach (KeyValuePair<string, string> item in Smslist)
        {
            bool ss = Contacts.SendSMSInvite(item.Key, SSSS);
            Debuger.Log(ss);
        }
        UIManager.instance.SetWaitingUIshow(false, 0);
        ClickCloseSms(null);
    }
    private void MailInvite(GameObject obj)
    {
    }
    /// <summary>
    /// The contact list and scroll data are reloaded every time the panel opens.
    /// </summary>
    private void SMSInvite(GameObject obj)
    {
        SMS.SetActive(true);
        Initscrolldata();
    }

    private void FBInvite(GameObject obj)
    {
        Debuger.Log("Click FB Invite");
        postToFaceBook();
    }
    
    /// <summary>
    /// Closes the window and clears the whole Escape hotkey list, not only this handler. The close
    /// sound plays here only when Escape was pressed this frame; button closes get their sound from
    /// `ButtonEffectSoundListener`.
    /// </summary>
    private void CloseUI(object obj)
    {
        base.hideUI();
        HotKeyManager.Escmanger.Clear();
        if (UnityEngine.Input.GetKeyDown(KeyCode.Escape))
        {
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Close, false, 0, 0.8f);
        }
    }
    /// <summary>
    /// Keys by phone number so a number ticked twice is sent once; the first selected entry's name
    /// is kept. For example, two rows with "1234" give one entry.
    /// </summary>
    private Dictionary<string, string> GetSmslist()
    {
        Dictionary<string, string> smslist = new Dictionary<string, string>();
        foreach (var item in InviteFriendEntry.Friendlist)
        {
            if (item.selected&&!smslist.ContainsKey(item.Phone))
            {
                smslist.Add(item.Phone,item.Name);
                Debuger.Log(item.Phone);
                Debuger.Log(item.Name);
            }
        }
        return smslist;
    }
    public void Closeallselecttick()
    {
        m_selectalltick.SetActive(false);
    }

    /// <summary>
    /// `six` controls whether the send button is shown; it becomes false when no contacts were
    /// found.
    /// </summary>
    private void Initscrolldata()
    {
        bool six=true;
        GameObject content = scroll.transform.Find("Viewport/Content").gameObject;
        Getcontactlist();
        if (contactlist!= null&&contactlist.Count>0)
        {
              // Rows are created only on the first load; later opens reuse them and only reload
              // item data. The directory list is handed to rows when they are created.
              if (!scroll.isInited)
               {
                   // The row count rounds up for two contacts per row: 7 contacts give 4 rows and
                   // 8 give 4.
                   var row = contactlist.Count % 2 == 0 ? contactlist.Count / 2 : contactlist.Count / 2 + 1; 
                   scroll.Init(m_smsEntry.transform as RectTransform,6, row);
                   scroll.CreateItems();
                   foreach (Transform item in content.transform)
                   {
                       item.GetComponent<InviteFriendEntry>().Init(TurntoDirectory());
                   }

           }
             // The content is moved back to the top before the data reload so the list starts at
             // the first row.
             content.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
             // 重置滚动容器位置至起点
             scroll.ReloadAllItemData();

        }
        else
        {
            // With no contacts, string 1402001 is shown in a message box and the send button stays
            // hidden.
            six = false;
            string SSSS = string.Empty;
            SSSS = StringTable_AMFConfig.instance.GetString(1402001);
            MessageBoxUI messageboxLobby = UIManager.instance.GetUI<MessageBoxUI>(true);
            messageboxLobby.ShowSystemWindow(SSSS, MessageBoxType.BOX_OK, null, null, null, null, false, null,true,7f, 548, true);

        }
         // In both branches the overlay is hidden and the select-all control is shown.
         UIManager.instance.SetWaitingUIshow(false, 0);
          m_Selectall.SetActive(true);
          SendSMS.SetActive(six);
    }
    private void Getcontactlist()
    {
        // Spaces are stripped from each phone number in place, for example "12 34" becomes "1234";
        // no other characters are removed.
        List<Assets.Script.Contact>  list = Contacts.getContacts();
        foreach (var item in list)
        {
            var number = item.getPhone();
            number =  number.Replace(" ", "");
            item.setPhone(number);
        }
        contactlist = list;
        foreach (var item in contactlist)
        {
            Debuger.Log(item.getName());
            Debuger.Log(item.getPhone());
        }
    }
    /// <summary>
    /// Builds name and phone pairs in `contactlist` order for the scroll rows.
    /// </summary>
    private List<FriendDirectory> TurntoDirectory()
    {
        List<FriendDirectory> directories = new List<FriendDirectory>();
        foreach (var item in contactlist)
        {
            FriendDirectory dir = new FriendDirectory(item.getName(),item.getPhone());
            directories.Add(dir);
        }
        return directories;
    }
    /// <summary>
    /// The tick shows the current state: if it is on, every entry is deselected, and otherwise
    /// every entry is selected. Send is made non-interactable while the rows reload and then
    /// enabled again.
    /// </summary>
    private void Smsallcheckbox(GameObject obj)
    {
        if (m_selectalltick.activeSelf)
        {
            SendSMS.GetComponent<Button>().interactable = false;
            foreach (var item in InviteFriendEntry.Friendlist)
            {
                item.selected = false;
               
            }
            scroll.ReloadAllItemData();
            m_selectalltick.SetActive(false);
            SendSMS.GetComponent<Button>().interactable = true;
        }
        else
        {
            SendSMS.GetComponent<Button>().interactable = false;
            foreach (var item in InviteFriendEntry.Friendlist)
            {
                item.selected = true;
            }
            scroll.ReloadAllItemData();
            m_selectalltick.SetActive(true);
            SendSMS.GetComponent<Button>().interactable = true;
        }
    }

    private void ClickSendSMS(GameObject obj)
    {
        Debuger.Log("Click Send SMS");
        // For players at the level threshold, sending waits for a successful invite-code response;
        // if that request fails, nothing is sent and the callback stays pending.
        if (IsInvite)   //判断玩家有无等级去获取邀请码
        {
            recvInviteCodeEvent = sendToSMS;
            ReqInviteCode();
        }
        else
        {
            sendToSMS();
        }

    }
    private void ClickCloseSms(GameObject obj)
    {
        SMS.SetActive(false);
    }
    private void ClickeCloseBtn(GameObject obj)
    {
        CloseUI(null);
    }
    /// <summary>
    /// The selected tab gets full-opacity text and becomes non-interactable; the other tabs use 0.5
    /// alpha and stay clickable.
    /// </summary>
    void OnChangeTag(int index)
    {
        Tab1.transform.Find("Text").gameObject.GetComponent<Text>().color = new Color(1, 1, 1, index == 1 ? 1 : 0.5f);
        Tab2.transform.Find("Text").gameObject.GetComponent<Text>().color = new Color(1, 1, 1, index == 2 ? 1 : 0.5f);;
        Tab3.transform.Find("Text").gameObject.GetComponent<Text>().color = new Color(1, 1, 1, index == 3 ? 1 : 0.5f);;
        Tab1.gameObject.GetComponent<Button>().interactable = index == 1 ? false : true;
        Tab2.gameObject.GetComponent<Button>().interactable = index == 2 ? false : true;
        Tab3.gameObject.GetComponent<Button>().interactable = index == 3 ? false : true;


        PlayerInvite.SetActive(index == 1 ? true : false);
        DistributorInvite.SetActive(index == 2 ? true : false);
        // Type 2 players use `FriendInvite1`, with `InvitorFriendGroup1`, for tab 3; all others
        // use `FriendInvite`.
        if (m_PlayerType == 2)
        {
            FriendInvite1.SetActive(index == 3 ? true : false);
            FriendInvite.SetActive(false);
        }
        else
        {
            FriendInvite.SetActive(index == 3 ? true : false);
            FriendInvite1.SetActive(false);
        }

        switch (index)
        {
            case 1:
                // Codes are requested only when the level threshold is met and the user is
                // verified. Otherwise tabs 2 and 3 are hidden and `m_PlayerType` keeps its earlier
                // value because no response arrives.
                if (IsInvite  && User.instance.userData.Verified )   //判断玩家有无等级去获取邀请码
                {
                    ReqInviteCode();
                }
                else
                {
       


                    Tab2.SetActive(false);
                    Tab3.SetActive(false);
                    FriendInvite.SetActive(false);
                    FriendInvite1.SetActive(false);
                }
                break;
            case 2:
                // Tab 2 issues a fresh distributor request on every selection.
                ReqDistributorInviteCode();
                break;
            case 3:
                // The group is cleared before requesting, so tab 3 always restarts from an empty
                // list.
                if (m_PlayerType == 2)
                {
                    FriendInvite1.GetComponent<InvitorFriendGroup1>().ClearData();
                    FriendInvite1.GetComponent<InvitorFriendGroup1>().RequestMoreContent();
                }
                else
                {
                    FriendInvite.GetComponent<InvitorFriendGroup>().ClearData();
                    FriendInvite.GetComponent<InvitorFriendGroup>().RequestMoreContent();
                }

                break;
            default:
                break;
        }
    }
}
