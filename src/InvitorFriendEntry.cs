/*
 * Fills one row of an infinite scroll of sub-distributors. The scroll calls `CreateData`, then
 * `UpdateData` with the row index, and the row reads the `SubDistributorInfo` at that index from
 * the list given to `Init`. It shows name, level, used and total invite codes, and commission
 * values, preferring the modified values and a prompt when `isModify` is set. The setting button
 * opens an `InvitorFriendSetting` for rows at level 50 or above. The content button requests page
 * 1 of the downline commissions, 8 per page, and passes them to a `DownLineGroup`.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CommonCommandDef;
using CommonConfigExtend;

public class InvitorFriendEntry : MonoBehaviour, IInfiniteItem
{
    #region Field
    public Text Name;
    public Text Lv;
    public Text Detail_0;
    public Text Detail_1;
    public Text Prompt;
    public GameObject SettingBtn;
    public GameObject ContentBtn;
    public List<SubDistributorInfo> m_Data;
    private GameObject m_DetailsUI;
    private GameObject m_InvitorFriendSetting;
    #endregion

    #region Depend on  SubDistributorInfo
    /// <summary>
    /// Copied from the current `SubDistributorInfo` by `setRankData`.
    /// </summary>
    private int invteCodeCount ;
    private int usedCount;
    private int levelUpMoneyComm;
    private int designatedLeveMoneyComm;
    private SubDistributorInfo Data;
    private string m_name;
    private string m_PlayerID;
    #endregion
    /// <summary>
    /// String 1404038, shown in both detail fields when a sub-distributor has no invite codes.
    /// </summary>
    private string notsetting = string.Empty;
    public int itemIndex
    {
        get;
        set;
    }

    public void Awake()
    {
        StringTools.StringTableConver(gameObject);
        Name.text = string.Empty;
        Detail_0.text = string.Empty;
        Detail_1.text = string.Empty;
        SettingBtn.SetActive(true);
        ContentBtn.SetActive(true);
        Prompt.gameObject.SetActive(false);
        notsetting = StringTable_AMFConfig.instance.GetString(1404038);
        SettingBtn.GetComponent<Button>().onClick.AddListener(() =>
        {
            SettingClick();
        });
        ContentBtn.GetComponent<Button>().onClick.AddListener(() =>
        {
            ContentClick();
        });
    }
    public void Init(List<SubDistributorInfo> InfoData,GameObject details, GameObject setting)
    {
        m_Data = InfoData;
        // A row whose index is past the end of the list is hidden; `Init` never shows it again.
        if (itemIndex >= m_Data.Count)
        {
            gameObject.SetActive(false);
        }
        m_DetailsUI = details;
        m_InvitorFriendSetting = setting;
    }
    /// <summary>
    /// Replaces the entry in the shared list, which any other holder of that list also sees, and
    /// redraws this row.
    /// </summary>
    public void ResetData(SubDistributorInfo subDistributorInfo)
    {
        m_Data[itemIndex] = subDistributorInfo;
        setRankData(itemIndex);
    }
    public void CreateData(int index)
    {
        this.itemIndex = index;
    }

    public void UpdateData(int pageIndex)
    {
        this.itemIndex = pageIndex;
        setRankData(itemIndex);
    }
    private void setRankData(int index)
    {
        // An index past the end returns early and leaves the previous text on the row.
        if (index >= m_Data.Count)
        {
            return;
        }

        Data = null;
        if (index < m_Data.Count)
        {
            Data = this.m_Data[index];
        }

        if (Data == null)
        {
            return;
        }
        invteCodeCount = Data.getInvteCodeCount();
        usedCount = Data.getUsedCount();
        levelUpMoneyComm = Data.getLevelUpMoneyComm();
        designatedLeveMoneyComm = Data.getDesignatedLeveMoneyComm();
        m_name = Data.getName();
        m_PlayerID = Data.getPlayerId();
        // The name is formatted at 75% of the font size, rounded; for example, size 24 gives 18.
        Name.text = User.NickNameFormat(m_name, "#c00000", (int)Math.Round(Name.fontSize * 0.75f, 0));
        Lv.text = Data.getLevel().ToString();
        bool isModify = Data.getisModify();
        
        if (invteCodeCount == 0)
        {
            Detail_0.text = notsetting;
            Detail_1.text = notsetting;
            Prompt.gameObject.SetActive(false);
        }
        else
        {
            // For example, used 2 of 5 shows a colored "2" followed by "/5"; `Detail_1` shows
            // designated-level then level-up commission.
            Detail_0.text = string.Format("<color=#34B7D2FF>{0}</color>/{1}", usedCount, invteCodeCount);
            Detail_1.text = isModify ? string.Format("{0}/{1}", Data.getModifyDesignatedLeveMoneyComm(), Data.getModifyLevelUpMoneyComm()) : string.Format("{0}/{1}", designatedLeveMoneyComm, levelUpMoneyComm);
            Prompt.gameObject.SetActive(isModify);
        }
  
    }
    private void SettingClick()
    {
        // The level is parsed from the displayed text; below 50, message 1404010 is shown and no
        // panel opens.
        if (int.Parse(Lv.text) < 50)
        {
            string LvLimitMsg = StringTable_AMFConfig.instance.GetString(1404010);
            MessageBoxUI messageboxLobby = UIManager.instance.GetUI<MessageBoxUI>(true);
            messageboxLobby.ShowLobbyWindow(LvLimitMsg, MessageBoxType.BOX_OK);
            return;
        }

        m_InvitorFriendSetting.GetComponent<InvitorFriendSetting>().inti(Data,this.gameObject);
    }
    private void ContentClick()
    {
        ReqDownlineCommInfo();
    }
    public void ReqDownlineCommInfo()
    {
        UIManager.instance.SetWaitingUIshow(true, 1404037);
        // The details group is cleared before the request, and the response refills it.
        m_DetailsUI.GetComponent<DownLineGroup>().ClearData();
        CGetDownlineCommInfoRequest cgdicr = new CGetDownlineCommInfoRequest();
        cgdicr.setSubDistributorId(m_PlayerID);
        cgdicr.setPage(1);
        cgdicr.setMaxPerPage(8);
        MessageHandler.instance.send(MessageTypeID.C_INVITE_CODE_GET_DOWNLINE_COMM_REQUEST, MessageTypeID.S_INVITE_CODE_GET_DOWNLINE_COMM_RESPONSE, cgdicr, RecvDownlineCommInfo, null, false, ModuleIDType.DYNAMIC);
    }
    private void RecvDownlineCommInfo(object obj)
    {
        // The overlay is hidden before the error check, so it also closes on a failed response.
        UIManager.instance.SetWaitingUIshow(false);
        SGetDownlineCommInfoResponse response = obj as SGetDownlineCommInfoResponse;
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            return;
        }
        List<DownlineCommInfo> DownData = response.getDownlineCommInfos();
        m_DetailsUI.GetComponent<DownLineGroup>().InputList(DownData, m_name, response.getTotalPage(),m_PlayerID);

    }
}
