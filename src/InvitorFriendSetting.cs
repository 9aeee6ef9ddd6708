/*
 * Edits one sub-distributor's invite code quota and two commission amounts in a dialog opened from
 * a list row, then sends the change to the server. inti reads the sub's counts and the parent
 * group's limits, sets placeholder ranges and calls OpenUI. OpenUI prefills the fields, records
 * them as the old values and registers Esc and hotkey handling. ConfirmClick checks the three
 * inputs against those limits and old values before ReqSubDistributorCommSetting sends them; the
 * reply updates the row and the parent's remaining code count and closes the dialog. Tab cycles
 * the fields, and left and right move between two buttons.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InvitorFriendSetting : MonoBehaviour, RLBtnInterface, EnterInterface
{
    [SerializeField]
    private InputField m_Quota_Input;
    [SerializeField]
    private InputField m_Reward_Input;
    [SerializeField]
    private InputField m_Amount_Input;
    [SerializeField]
    private GameObject m_CloseBtn;
    [SerializeField]
    private GameObject m_BlackMask;
    [SerializeField]
    private GameObject m_CancleBtn;
    [SerializeField]
    private GameObject m_ConfirmBtn;
    [SerializeField]
    private InvitorFriendGroup m_InvitorFriendGroup;
    private string m_Name;
    private int m_Quota;
    private int m_Reward;
    private int m_Amount;
    private int m_Old_Quota;
    private int m_Old_Reward;
    private int m_Old_Amount;
    /// <summary>
    /// This is the row object the dialog was opened from; its InvitorFriendEntry receives the
    /// server's updated info.
    /// </summary>
    private GameObject m_SettingObj;
    private int m_Codecount;
    private int m_Usecount;
    /// <summary>
    /// Upper quota limit, computed in inti and checked in ConfirmClick.
    /// </summary>
    private int HighCount;
    private SubDistributorInfo Data;
    private int Bt_num;
    /// <summary>
    /// Buttons indexed by Bt_num for keyboard navigation; the code cycles only indices 0 and 1.
    /// </summary>
    private List<GameObject> Bts = new List<GameObject>();

    /// <summary>
    /// Hooks the mask, close, cancel and confirm controls to their actions once, then hides the
    /// dialog so it stays closed until OpenUI.
    /// </summary>
    private void Awake()
    {
        EventTriggerListener.Get(m_BlackMask).onClick += ClickCloseSettingWindow;
        EventTriggerListener.Get(m_CloseBtn).onClick += ClickCloseSettingWindow;
        m_CancleBtn.GetComponent<ButtonEx>().onClick.AddListener(delegate
        {
            ClickCloseSettingWindow(null);
        });
        m_ConfirmBtn.GetComponent<ButtonEx>().onClick.AddListener(delegate
        {
            ConfirmClick();
        });
        m_Quota_Input.text = string.Empty;
        m_Reward_Input.text = string.Empty;
        m_Amount_Input.text = string.Empty;
        m_Quota = 0;
        m_Reward = 0;
        m_Amount = 0;
        m_Old_Quota = 0;
        m_Old_Reward = 0;
        m_Old_Amount = 0;
        base.gameObject.SetActive(false);
    }

    private void Update()
    {
        // Tab cycles quota, reward, amount and back to quota; the else-if chain moves focus at
        // most one field per frame.
        if (m_Quota_Input.isFocused && Input.GetKeyDown(KeyCode.Tab))
        {
            m_Reward_Input.Select();
        }
        else if (m_Reward_Input.isFocused && Input.GetKeyDown(KeyCode.Tab))
        {
            m_Amount_Input.Select();
        }
        else if (m_Amount_Input.isFocused && Input.GetKeyDown(KeyCode.Tab))
        {
            m_Quota_Input.Select();
        }
    }

    private void ClickCloseSettingWindow(object o)
    {
        m_Quota_Input.text = string.Empty;
        m_Reward_Input.text = string.Empty;
        m_Amount_Input.text = string.Empty;
        // Undoes what OpenUI registered: text input mode, the Esc handler and the hotkey object
        // entry.
        HotKeyManager.TextInput = false;
        base.gameObject.SetActive(false);
        HotKeyManager.Escmanger.Remove(esc);
        HotKeyManager.HotkeyObjList.Remove(this);
    }

    public void inti(SubDistributorInfo data, GameObject obj)
    {
        StringTools.StringTableConver(base.gameObject);
        Data = data;
        m_Quota_Input.text = string.Empty;
        m_Reward_Input.text = string.Empty;
        m_Amount_Input.text = string.Empty;
        m_Old_Quota = 0;
        m_Old_Reward = 0;
        m_Old_Amount = 0;
        m_Usecount = Data.getUsedCount();
        m_Codecount = Data.getInvteCodeCount();
        m_Name = Data.getName();
        m_SettingObj = obj;
        // Upper limit for the quota: codes still free at the parent plus those already given to
        // this sub. E.g. 5 free, 8 given, 3 used gives 5 + 8 = 13.
        HighCount = m_InvitorFriendGroup.getm_InviteCodeNum() + m_Codecount;
        // The placeholders show the allowed ranges: quota from the used count to HighCount, and
        // the two amounts from 0 to the parent's cached limits.
        m_Quota_Input.placeholder.GetComponent<Text>().text = string.Format(StringTable_AMFConfig.instance.GetString(1404025), m_Usecount, HighCount);
        m_Reward_Input.placeholder.GetComponent<Text>().text = string.Format(StringTable_AMFConfig.instance.GetString(1404025), 0, m_InvitorFriendGroup.getdesignatedLeveMoneyComm());
        m_Amount_Input.placeholder.GetComponent<Text>().text = string.Format(StringTable_AMFConfig.instance.GetString(1404025), 0, m_InvitorFriendGroup.getlevelUpMoneyComm());
        OpenUI();
    }

    public void OpenUI()
    {
        // A sub with no codes opens blank with old values of 0, so any valid entry counts as a
        // change.
        if (Data.getInvteCodeCount() == 0)
        {
            m_Quota_Input.text = string.Empty;
            m_Reward_Input.text = string.Empty;
            m_Amount_Input.text = string.Empty;
            m_Old_Quota = 0;
            m_Old_Reward = 0;
            m_Old_Amount = 0;
        }
        else
        {
            // The prefilled values are kept as old values so that ConfirmClick can refuse an
            // unchanged submit.
            m_Old_Quota = Data.getInvteCodeCount();
            m_Quota_Input.text = m_Old_Quota.ToString();
            // A pending modification shows its modified amounts instead of the current ones.
            if (Data.getisModify())
            {
                m_Old_Reward = Data.getModifyDesignatedLeveMoneyComm();
                m_Old_Amount = Data.getModifyLevelUpMoneyComm();
                m_Reward_Input.text = m_Old_Reward.ToString();
                m_Amount_Input.text = m_Old_Amount.ToString();
            }
            else
            {
                m_Old_Reward = Data.getDesignatedLeveMoneyComm();
                m_Old_Amount = Data.getLevelUpMoneyComm();
                m_Reward_Input.text = m_Old_Reward.ToString();
                m_Amount_Input.text = m_Old_Amount.ToString();
            }
        }
        base.gameObject.SetActive(true);
        // These registrations are paired with their removal in ClickCloseSettingWindow.
        HotKeyManager.Escmanger.Add(esc);
        HotKeyManager.TextInput = true;
        HotKeyManager.HotkeyObjList.Add(this);
        ((RLBtnInterface)this).SetBtn(m_ConfirmBtn, m_CancleBtn);
    }

    private void esc()
    {
        ClickCloseSettingWindow(null);
    }

    private void ConfirmClick()
    {
        // All three fields are required; an empty or non-numeric one is refused.
        if (!int.TryParse(m_Quota_Input.text, out m_Quota) || !int.TryParse(m_Reward_Input.text, out m_Reward) || !int.TryParse(m_Amount_Input.text, out m_Amount))
        {
            string sMsg = StringTable_AMFConfig.instance.GetString(1404026);
            MessageBox(sMsg);
            return;
        }
        // Checks run in this order and stop at the first failure. For example, 5 codes free and 8
        // given with 3 used gives HighCount 13; a quota of 14 fails here, 2 fails the used-count
        // check below, and 3 to 13 pass.
        if (m_Quota > HighCount)
        {
            string sMsg2 = string.Format(StringTable_AMFConfig.instance.GetString(1404039), HighCount);
            MessageBox(sMsg2);
            return;
        }
        // A sub that holds no codes cannot be set to a quota of 0.
        if (m_Codecount == 0 && m_Quota == 0)
        {
            string sMsg3 = StringTable_AMFConfig.instance.GetString(1404040);
            MessageBox(sMsg3);
            return;
        }
        if (m_Quota < 0)
        {
            string sMsg4 = StringTable_AMFConfig.instance.GetString(1404040);
            MessageBox(sMsg4);
            return;
        }
        if (m_Quota < m_Usecount)
        {
            string sMsg5 = string.Format(StringTable_AMFConfig.instance.GetString(1404041), m_Usecount);
            MessageBox(sMsg5);
            return;
        }
        // Both amounts must lie from 0 to the parent's cached limits, bounds included.
        if (m_Reward < 0 || m_Reward > m_InvitorFriendGroup.getdesignatedLeveMoneyComm())
        {
            string sMsg6 = string.Format(StringTable_AMFConfig.instance.GetString(1404042), 0, m_InvitorFriendGroup.getdesignatedLeveMoneyComm());
            MessageBox(sMsg6);
            return;
        }
        if (m_Amount < 0 || m_Amount > m_InvitorFriendGroup.getlevelUpMoneyComm())
        {
            string sMsg7 = string.Format(StringTable_AMFConfig.instance.GetString(1404043), 0, m_InvitorFriendGroup.getlevelUpMoneyComm());
            MessageBox(sMsg7);
            return;
        }
        // Opening with 8, 5, 2 and confirming 8, 5, 2 unchanged shows a message instead of
        // sending.
        if (m_Quota == m_Old_Quota && m_Reward == m_Old_Reward && m_Amount == m_Old_Amount)
        {
            string sMsg8 = StringTable_AMFConfig.instance.GetString(1404008);
            MessageBox(sMsg8);
            return;
        }
        ReqSubDistributorCommSetting(m_Quota, m_Reward, m_Amount);
    }

    public void ReqSubDistributorCommSetting(int Quota, int Reward, int Amount)
    {
        UIManager.instance.SetWaitingUIshow(true, 1404035, false, 0f);
        CModifySubDistributorCommSetting cModifySubDistributorCommSetting = new CModifySubDistributorCommSetting();
        // The sub-distributor is identified by the name read in inti.
        cModifySubDistributorCommSetting.setSubDistributorName(m_Name);
        cModifySubDistributorCommSetting.setInviteCodeCount(Quota);
        cModifySubDistributorCommSetting.setDesignatedLeveMoney(Reward);
        cModifySubDistributorCommSetting.setLevelUpMoney(Amount);
        MessageHandler.instance.send(MessageTypeID.C_INVITE_CODE_MODIFY_DISTRIBUTOR_COMM_SETTING_REQUEST, MessageTypeID.S_INVITE_CODE_MODIFY_DISTRIBUTOR_COMM_SETTING_RESPONSE, cModifySubDistributorCommSetting, new VoidDelegate(RecvSubDistributorCommSetting), null, false, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.NONE, 0f);
    }

    private void RecvSubDistributorCommSetting(object obj)
    {
        UIManager.instance.SetWaitingUIshow(false, 0, false, 0f);
        SModifySubDistributorCommSettingResponse sModifySubDistributorCommSettingResponse = obj as SModifySubDistributorCommSettingResponse;
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(sModifySubDistributorCommSettingResponse.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            return;
        }
        // If the returned info is still marked as modified, an extra message shows before the row
        // updates.
        if (sModifySubDistributorCommSettingResponse.getSubDistributorInfo().getisModify())
        {
            string sMsg = StringTable_AMFConfig.instance.GetString(1404034);
            MessageBox(sMsg);
        }
        // The row gets the server's copy and the parent group gets the remaining code count, so
        // the next inti computes HighCount from fresh values.
        m_SettingObj.GetComponent<InvitorFriendEntry>().ResetData(sModifySubDistributorCommSettingResponse.getSubDistributorInfo());
        m_InvitorFriendGroup.setm_InviteCodeNum(sModifySubDistributorCommSettingResponse.getDistributorInviteCodeLeftNum());
        ClickCloseSettingWindow(null);
    }

    private void MessageBox(string sMsg)
    {
        MessageBoxUI uI = UIManager.instance.GetUI<MessageBoxUI>(true);
        uI.ShowLobbyWindow(sMsg, MessageBoxType.BOX_OK);
    }

    void RLBtnInterface.showClisk()
    {
    }

    void RLBtnInterface.SetBtn(GameObject bt1, GameObject bt2)
    {
    }

    /// <summary>
    /// Button navigation is ignored while any input is focused, so arrows pressed in a field do not
    /// switch buttons.
    /// </summary>
    void RLBtnInterface.Left()
    {
        if (!m_Quota_Input.isFocused && !m_Reward_Input.isFocused && !m_Amount_Input.isFocused)
        {
            Bts[Bt_num].GetComponent<ButtonEx>().toNormal();
            // Wraps below 0 to 1: from index 0, Left selects index 1.
            Bt_num--;
            if (Bt_num < 0)
            {
                Bt_num = 1;
            }
            Bts[Bt_num].GetComponent<ButtonEx>().toHightLigt();
        }
    }

    void RLBtnInterface.Right()
    {
        if (!m_Quota_Input.isFocused && !m_Reward_Input.isFocused && !m_Amount_Input.isFocused)
        {
            Bts[Bt_num].GetComponent<ButtonEx>().toNormal();
            Bt_num++;
            // Wraps above 1 to 0: from index 1, Right selects index 0.
            if (Bt_num > 1)
            {
                Bt_num = 0;
            }
            Bts[Bt_num].GetComponent<ButtonEx>().toHightLigt();
        }
    }

    void EnterInterface.Enter()
    {
        if (!m_Quota_Input.isFocused && !m_Reward_Input.isFocused && !m_Amount_Input.isFocused)
        {
            // Dispatches by the selected button's GameObject name; any other name does nothing.
            switch (Bts[Bt_num].name)
            {
                case "ConfirmBtn":
                    ConfirmClick();
                    break;
                case "CancelBtn":
                    ClickCloseSettingWindow(null);
                    break;
            }
        }
    }    
}
