/*
 * Drives the gift-notification panel. It sorts the user's notification list, feeds it to an
 * infinite scroll of SGConfirmEntry rows, and turns row button presses into server messages chosen
 * by notification stage. Stage 2 answers go through a bank-password popup: ClickAns stores the
 * pending request, and ClickSendPassword adds the typed password and sends it. Awake must run
 * first, to find the popup's children and hook up its buttons.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SGGetGroup : MonoBehaviour
{
    [SerializeField]
    private GameObject NoNotity;

    [SerializeField]
    private GameObject BankPassword;

    [SerializeField]
    private InfiniteScroll ScrollGrid;

    [SerializeField]
    private RectTransform ScrollConten;

    const string sNotify = "NoNotify";
    const string m_sBankPW = "BankPW";
    const string m_sBankText = "password";
    /// <summary>
    /// Also compared against the clicked row button's name in ClickAns, so a row's OK button must
    /// carry this name to count as a yes.
    /// </summary>
    const string m_sBankOK = "BtnOK";
    const string m_sBankX = "BtnX";
    const string m_sBankMask = "Mask";

    /// <summary>
    /// Row count passed to the scroll; zero when the list is null.
    /// </summary>
    int TotalItemCount;

    InputField m_ifBankPW;
    GameObject m_BtnOK;
    GameObject m_BtnX;
    GameObject m_BtnMask;
    /// <summary>
    /// Request waiting for a password; set by ClickAns at stage 2 and completed by
    /// ClickSendPassword.
    /// </summary>
    SendGiftRequest m_reqBankPW;

    private void Awake()
    {
        ObjInit();
        EventTriggerListener.Get(m_BtnOK).onClick = ClickSendPassword;
        EventTriggerListener.Get(m_BtnX).onClick = ClickCloseBankPW;
        EventTriggerListener.Get(m_BtnMask).onClick = ClickCloseBankPW;
    }

    private void ObjInit()
    {
        // Children are found by name under the popup; a missing child fails here.
        m_ifBankPW = BankPassword.transform.Find(m_sBankText).GetComponent<InputField>();
        m_BtnOK = BankPassword.transform.Find(m_sBankOK).gameObject;
        m_BtnX = BankPassword.transform.Find(m_sBankX).gameObject;
        m_BtnMask = BankPassword.transform.Find(m_sBankMask).gameObject;
        // Every edit is turned into upper case.
        m_ifBankPW.onValueChange.AddListener(ToPasswordUpper);
    }
    
    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// 顯示禮物通知
    /// </summary>
    public void initNotifyList()
    {
        // Stops early and shows the empty-state view when there is nothing to list.
        if (IsNoNotifyOn())
            return;

        SortNotifyList();

        CreateNotifyEntry();
    }

    /// <summary>
    /// 沒有任何通知，顯示無通知資訊畫面
    /// </summary>
    private bool IsNoNotifyOn()
    {
        // Hidden first, so a previous empty state clears once notifications arrive.
        NoNotity.SetActive(false);
        if (User.instance.sendGiftData.NotifyList == null || User.instance.sendGiftData.NotifyList.Count == 0)
        {
            NoNotity.SetActive(true);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Entries awaiting this user's action (stage 1 as receiver, stage 2 as sender) go first.
    /// Within each group the newest createTime comes first; e.g. pending at times 100 and 200 plus
    /// another at 300 sort as 200, 100, 300.
    /// </summary>
    private void SortNotifyList()
    {
        //先把需要回覆的通知排最上
        User.instance.sendGiftData.NotifyList.Sort(delegate (NotifyData x, NotifyData y)
        {
            int result = 0;
            
            if ((x.stage == 1 && !x.isSender) || (x.stage == 2 && x.isSender))
            {
                if ((y.stage == 1 && !y.isSender) || (y.stage == 2 && y.isSender)) result = 0;
                else result = -1;
            }
            else if ((y.stage == 1 && !y.isSender) || (y.stage == 2 && y.isSender)) result = 1;
            
            return result;
        });

        //從最新的通知先顯示
        User.instance.sendGiftData.NotifyList.Sort(delegate (NotifyData x, NotifyData y)
        {
            int result = 0;
            
            if ((x.stage == 1 && !x.isSender) || (x.stage == 2 && x.isSender))
            {
                if ((y.stage == 1 && !y.isSender) || (y.stage == 2 && y.isSender)) result = 0;
                else result = -1;
            }
            else if ((y.stage == 1 && !y.isSender) || (y.stage == 2 && y.isSender)) result = 1;

            // The negated compare puts larger, newer createTime values first.
            if (result == 0) result = -decimal.Compare(x.createTime, y.createTime);

            return result;
        });
    }

    /// <summary>
    /// 製作所有的TOP五位通知線
    /// </summary>
    private void CreateNotifyEntry()
    {
        // 該被建立的清單資料
        List<NotifyData> GOData = User.instance.sendGiftData.NotifyList;

        // Row prefab whose RectTransform sizes the scroll cells.
        GameObject resObj = (ResourceCenter.instance.getResource("SGConfirmEntry") as GameObject);
        RectTransform itemPrefab = resObj.GetComponent<RectTransform>();
        TotalItemCount = GOData == null ? 0 : GOData.Count;
        // Items are created only the first time; later calls just re-Init with the new count.
        if (!ScrollGrid.isInited)    // Don't create items on Resume
        {
            // Init base data
            ScrollGrid.Init(itemPrefab, 5, TotalItemCount);//5 also can use  itemPrefab.sizeDelta.x

            // InView item
            ScrollGrid.CreateItems();
        }

        // Init base data
        ScrollGrid.Init(itemPrefab, 5, TotalItemCount);//5 also can use  itemPrefab.sizeDelta.x
        // Every row under the content gets the list and ClickAns, so rows hidden by an earlier,
        // shorter list are handled again.
        foreach (Transform item in ScrollConten.transform)
        {
            item.GetComponent<SGConfirmEntry>().SetNotifyData(GOData, ClickAns);
        }
        // Scrolls back to the top before the rows reload.
        ScrollConten.GetComponent<RectTransform>().anchoredPosition = new Vector2();
        ScrollGrid.ReloadAllItemData();
    }

    public void updateNotifyConfirmListScroll()
    {
        // Clears the existing rows, then rebuilds from the current notification list.
        ScrollGrid.ClearItems();
        initNotifyList();  
    }

    /// <summary>
    /// 按下有關禮物按鈕觸發事件
    /// </summary>
    /// <param name="goBtnYes"></param>
    private void ClickAns(GameObject goBtnYes)
    {
        // The button is expected to be a direct child of the row.
        GameObject go = goBtnYes.transform.parent.gameObject;
        SGConfirmEntry entry = go.GetComponent<SGConfirmEntry>();
        // Only a button named BtnOK means yes; the NO button sends false.
        bool answer = goBtnYes.name == m_sBankOK ? true : false;
        NotifyData notifyData = entry.GetCurrentData();
        if (notifyData == null) return;
        SendGiftRequest req = new SendGiftRequest();
        req.orderID = notifyData.orderID;
        req.answer = answer;

        // Maps stage, and at stage 1 the sender role, to one request type; stage 2 opens the
        // password popup instead of sending.
        if (notifyData.stage == 1)
        {
            if (notifyData.isSender)
                MessageHandler.instance.send(MessageTypeID.C_GIFT_FIRST_CANCEL_REQUEST, req);
            else
                MessageHandler.instance.send(MessageTypeID.C_GIFT_SECOND_ACCEPT_REQUEST, req);
        }
        else if (notifyData.stage == 2)
        {
            // 彈跳密碼視窗
            m_reqBankPW = req;
            m_ifBankPW.text = string.Empty;
            BankPassword.SetActive(true);
            // While the popup is open, Enter submits the password; system hotkeys stay off until
            // submit or close turns them back on.
            HotKeyManager.GameHotKey[HotKeyManager.HotKey.Enter] = () =>
            {
                ClickSendPassword(null);
                HotKeyManager.CloseSystemHotKey = false;
            };
            HotKeyManager.CloseSystemHotKey = true;
        }
        else if (notifyData.stage == 3)
        {
            MessageHandler.instance.send(MessageTypeID.C_GIFT_FINAL_TAKEN_REQUEST, req);
        }
        else if (notifyData.stage == 6)
        {
            MessageHandler.instance.send(MessageTypeID.C_GIFT_GET_REJECTED_ORDER_REQUEST, req);
        }
        else if (notifyData.stage == 8)
        {
            MessageHandler.instance.send(MessageTypeID.C_GIFT_GET_TIMEOUT_ORDER_REQUEST, req);
        }
        else if (notifyData.stage == 10 || notifyData.stage == 11)
        {
            MessageHandler.instance.send(MessageTypeID.C_GIFT_GET_GMTOOL_RETURN_ORDER_REQUEST, req);
        }
        else
        {
            Debuger.LogError("ClickAns() : Error Stage!!!");
        }
    }

    private void ClickSendPassword(object obj)
    {
        // Completes the request saved at stage 2 with the typed password.
        m_reqBankPW.password = m_ifBankPW.text;
        MessageHandler.instance.send(MessageTypeID.C_GIFT_FINIAL_GIVE_REQUEST, m_reqBankPW, null, true);
        BankPassword.SetActive(false);
        HotKeyManager.CloseSystemHotKey = false;
    }

    private void ClickCloseBankPW(object obj)
    {
        BankPassword.SetActive(false);
        HotKeyManager.CloseSystemHotKey = false;
    }

    private void ToPasswordUpper(string value)
    {
        // Reads the field itself rather than the argument and writes it back in upper case.
        m_ifBankPW.text = m_ifBankPW.text.ToUpper();
    }

    private static int m_iIndex = 0;
    private static NotifyData[] m_aNotify = new NotifyData[0];
}
