/*
 * A ranking window with a General page, an Activity page and one shared tab row. showUI refreshes
 * only when game time has passed the General page's stored update time. A refresh moves that time
 * forward and starts the m_showUI coroutine. The coroutine fetches the general ranking list, then,
 * if the activity flag is set, the activity list, and appends unique rank names to the tabs. Tabs
 * are numbered general first, then activity, with m_GeneralCount as the boundary. TabChanged maps
 * a tab back to a page and key, ReqRankListData sends the request, and RecvRankListData refills
 * that page. A waiting overlay covers each request and is cleared on each response path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using AMF;


public class newRankListUI : UIBase
{
    private const int DefaultPageItemCount = 10;

    public newRankListUI()
        : base(global::Layer.Third)
    {
    }

    public override bool HandleEvent(GameEventArgs evt)
    {
        return true;
    }


    private int TotalItemCount = 100;

    #region Object

    private GameObject m_CloseBtn = null;
    private GameObject m_BlockPage = null;
    private GameObject m_TopPages = null;
    private RankList_General m_General = null;
    private RankList_Activity m_Activity = null;
    /// <summary>
    /// The number of tab names after the general load; tab indices below it belong to the General
    /// page.
    /// </summary>
    private int m_GeneralCount = 0;
    private RankListBase nowRankPage;
    private BasicTabGroup m_TabGroup = null;

    #endregion Object

    private List<string> TagNameList = new List<string>();

    #region FromInit

    /// <summary>
    /// Stays true until the first coroutine finishes; while true, ReqRankListData skips its key
    /// check.
    /// </summary>
    private bool Isfirst = true;
    private int rankType = 0;
    private int TabIndex = 0;

    /// <summary>
    /// Refresh intervals in milliseconds: 1,800,000 for General and 300,000 for Activity, added to
    /// User.instance.GameTime.
    /// </summary>
    private const int generalDiffTime = 30 * 60 * 1000;
    private const int activityDiffTime = 5 * 60 * 1000;

    private string rankDescPhotoName = string.Empty;

    public override void init()
    {
        Isfirst = true;
        findUnitObject();
        setUnitEvent();
    }

    public override void showUI(params object[] args)
    {
        if (TagNameList == null)
            TagNameList = new List<string>();


        long nowtime = User.instance.GameTime;
        int timediff = 0;
        // Only the General page's update time gates a refresh; reopening within the interval just
        // shows the previous data.
        if (nowtime > m_General.RankDataList.updateTime)
        {
            // rankTypeValue is fixed to General, so the window opens on the General page with the
            // 30-minute interval.
            int rankTypeValue = (int)RankUIType.General; 
            TabIndex = 0;
            switch ((RankUIType)rankTypeValue)
            {
                case RankUIType.General:
                    timediff = generalDiffTime;
                    m_General.gameObject.SetActive(true);
                    m_Activity.gameObject.SetActive(false);
                    break;
                case RankUIType.Activity:
                    timediff = activityDiffTime;
                    m_General.gameObject.SetActive(false);
                    m_Activity.gameObject.SetActive(true);
                    break;
            }
            rankType = rankTypeValue;
            long updatetimevalue = nowtime + timediff;
            // The next update time is stored before the request, so reopening while the load is
            // pending does not start a second load.
            m_General.RankDataList.setUpdateTime(updatetimevalue);
            GameMain.instance.StartCoroutine(m_showUI());
        }
        base.showUI();
        // Registers the close for Escape; hideUI clears the whole list.
        HotKeyManager.Escmanger.Add(this.hideUI);
    }

    public override void hideUI()
    {
        base.hideUI();
        HotKeyManager.Escmanger.Clear();
        // The close sound plays here only for Escape; the close button and backdrop get theirs
        // from setUnitEvent.
        if (UnityEngine.Input.GetKeyDown(KeyCode.Escape))
        {
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Close);
        }
    }

    public void ReqRankListData(int serialNumber, int rankType)
    {
        UIManager.instance.SetWaitingUIshow(true, 8000141, false);
        switch ((RankUIType)rankType)
        {
            case RankUIType.General:
                nowRankPage = m_General;
                break;
            case RankUIType.Activity:
                nowRankPage = m_Activity;
                break;
        }
        Dictionary<int, RankTableInfo> rankDataList = nowRankPage.RankDataList.TopRankDataDic;
        // After the first load, a key missing from the page's dictionary is ignored. An empty
        // dictionary sends an empty rank id.
        if (!Isfirst && rankDataList.Count != 0 && !rankDataList.ContainsKey(serialNumber))
        {
            UIManager.instance.SetWaitingUIshow(false, 0, false);
            return;
        }
        string rankId = rankDataList.Count != 0 ? rankDataList[serialNumber].getRankId() : string.Empty;
        RankingRequest req = new RankingRequest();
        req.setRankId(rankId);
        req.setRankStatus(rankType);
        TabIndex = serialNumber;
        this.rankType = rankType;
        // The reply goes to RecvRankListData; a timeout goes to RecvTimeOut.
        MessageHandler.instance.send(MessageTypeID.C_GET_RANKING_TABLE_DATA_REQUEST, MessageTypeID.S_GET_RANKING_TABLE_DATA_RESPONSE, req, RecvRankListData, RecvTimeOut, false, ModuleIDType.RANKHANDLER);
    }


    private void RecvRankListData(object obj)
    {
        RankingResponse res = obj as RankingResponse;
        if (res == null)
        {
            UIManager.instance.SetWaitingUIshow(false, 0, false);
            return;
        }

        // Code 120001 falls through as success. Any other code goes to CheckReturnSucess, and on
        // failure the method stops there.
        if (res.getErrorCode() == 120001)
        {
        }
        else if (!MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            UIManager.instance.SetWaitingUIshow(false, 0, false);
            return;
        }

        List<RankTableInfo> rankTableInfos = res.getRankTableInfos();
        // Each entry is keyed by its position in the received list, as found by IndexOf.
        nowRankPage.RankDataList.setTopRankDataDic(rankTableInfos.ToDictionary(x => rankTableInfos.IndexOf(x), x => x));

        List<int> tempList = new List<int>();
        foreach (var item in nowRankPage.RankDataList.TopRankDataDic)
        {
            if (!TagNameList.Contains(item.Value.getRankName()))
            {
                TagNameList.Add(item.Value.getRankName());
            }
            tempList.Add(item.Key);
        }
        nowRankPage.RankDataList.setTopRankDataList(tempList);

        m_TabGroup.Init(TagNameList);

        nowRankPage.RankDataList.setlastRankTableData(res.getRankTableData());
        nowRankPage.changeTopPages(res.getRankTableData(), false);

        // Activity keys are offset past the general tabs. For example, with 3 general tabs,
        // activity key 1 becomes tab 4.
        TabIndex = rankType == 0 ? TabIndex : TabIndex + m_GeneralCount;
        // The listener is detached around the tab click, so selecting the tab from code does not
        // fire TabChanged and send another request.
        m_TabGroup.RemoveEventListener(TabChanged);
        m_TabGroup.TabClick(TabIndex);
        m_TabGroup.AddEventListener(TabChanged);

        UIManager.instance.SetWaitingUIshow(false, 0, false);
    }

    private void RecvTimeOut(object obj)
    {
        string waitmsg = StringTable_AMFConfig.instance.GetString(8000141);
        string timeoutmsg = string.Format("{0}(time out)", waitmsg);
        MessageBoxUI messageBox = UIManager.instance.GetUI<MessageBoxUI>(true);
        // Both the OK button and the close path hide the waiting overlay.
        messageBox.ShowSystemWindow(timeoutmsg, MessageBoxType.BOX_OK, delegate (object param)
        {
            UIManager.instance.SetWaitingUIshow(false, 0, false);
        }, null, null, null, false, delegate (object param)
        {
            UIManager.instance.SetWaitingUIshow(false, 0, false);
        }, true, 7.0f, 548);
    }

    private IEnumerator m_showUI()
    { 
        UIManager.instance.SetWaitingUIshow(true, 8000141, false);
        string rankId = string.Empty;
        // Tab names are rebuilt from scratch on every full reload.
        TagNameList.Clear();
        RankingRequest req = new RankingRequest();
        req.setRankId(rankId);
        req.setRankStatus(0);
        rankType = 0;
        MessageHandler.Send<RankingResponse> response =
             new MessageHandler.Send<RankingResponse>(MessageTypeID.C_GET_RANKING_TABLE_DATA_REQUEST,
                                                      MessageTypeID.S_GET_RANKING_TABLE_DATA_RESPONSE,
                                                      req, false, ModuleIDType.RANKHANDLER);
        // The coroutine waits on the Send object, then reads its result; null is treated as a
        // failed load.
        yield return response;
        RankingResponse res = response.result;
        if (res == null)
        {
            // Resetting the update time to 0 makes the next showUI try the load again.
            m_General.RankDataList.setUpdateTime(0);
            Isfirst = false;
            UIManager.instance.SetWaitingUIshow(false, 0, false);
            yield break;
        }
        if (res.getErrorCode() == 120001)
        {
        }
        else if (!MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            Isfirst = false;
            UIManager.instance.SetWaitingUIshow(false, 0, false);
            yield break;
        }

        List<RankTableInfo> rankTableInfos = res.getRankTableInfos();
        m_General.RankDataList.setTopRankDataDic(rankTableInfos.ToDictionary(x => rankTableInfos.IndexOf(x), x => x));

        List<int> tempList = new List<int>();
        foreach (var item in m_General.RankDataList.TopRankDataDic)
        {
            if (!TagNameList.Contains(item.Value.getRankName()))
            {
                TagNameList.Add(item.Value.getRankName());
            }
            tempList.Add(item.Key);
        }
        m_General.RankDataList.setTopRankDataList(tempList);
        // rankType was set to 0 above, so this records how many tabs belong to General.
        if(rankType == 0)
            m_GeneralCount = TagNameList.Count;

        m_General.RankDataList.setlastRankTableData(res.getRankTableData());
        m_General.changeTopPages(res.getRankTableData(), false);
       
        m_TabGroup.Init(TagNameList);
        m_TabGroup.RemoveEventListener(TabChanged);
        m_TabGroup.TabClick(0);
        m_TabGroup.AddEventListener(TabChanged);

        // A short pause between the general and activity requests.
        yield return new WaitForSeconds(0.1f); 
        if (MainStage.m_RANK_IS_ACTIVITY == true)
        {
            req = new RankingRequest();
            req.setRankId(rankId);
            req.setRankStatus(1);
            TabIndex = 0;
            // rankType 1 marks the Activity page for later ReqRankListData offsets.
            rankType = 1;
            response = new MessageHandler.Send<RankingResponse>(MessageTypeID.C_GET_RANKING_TABLE_DATA_REQUEST,
                                                                MessageTypeID.S_GET_RANKING_TABLE_DATA_RESPONSE,
                                                                req, false, ModuleIDType.RANKHANDLER);
            yield return response;
            res = response.result;
            if (res == null)
            {
                Isfirst = false;
                UIManager.instance.SetWaitingUIshow(false, 0, false);
                yield break;
            }
            if (res.getErrorCode() == 120001)
            {
            }
            else if (!MessageErrorCodeManager.instance.CheckReturnSucess(res.getErrorCode().ToString(), MessageBoxPos.Msg))
            {
                Isfirst = false;
                UIManager.instance.SetWaitingUIshow(false, 0, false);
                yield break;
            }

            rankTableInfos = res.getRankTableInfos();
            m_Activity.RankDataList.setTopRankDataDic(rankTableInfos.ToDictionary(x => rankTableInfos.IndexOf(x), x => x));

            tempList = new List<int>();
            foreach (var item in m_Activity.RankDataList.TopRankDataDic)
            {
                if (!TagNameList.Contains(item.Value.getRankName()))
                {
                    TagNameList.Add(item.Value.getRankName());
                }
                tempList.Add(item.Key);
            }
            m_Activity.RankDataList.setTopRankDataList(tempList);

            m_TabGroup.Init(TagNameList);

            m_Activity.RankDataList.setlastRankTableData(res.getRankTableData());
            m_Activity.changeTopPages(res.getRankTableData(), false);
        }

        // Whether or not activity loaded, the first tab is selected without triggering TabChanged.
        m_TabGroup.RemoveEventListener(TabChanged);
        m_TabGroup.TabClick(0);
        m_TabGroup.AddEventListener(TabChanged);

        // Clearing Isfirst here enables the key check in ReqRankListData for later tab clicks.
        Isfirst = false;
        UIManager.instance.SetWaitingUIshow(false, 0, false);
    }

    #endregion FromInit

    private void findUnitObject()
    {
        Transform tf = base.UIGameObject.transform;
        m_CloseBtn = tf.Find("CloseBtn").gameObject;
        m_BlockPage = tf.Find("BG/BlockPage").gameObject;
        // The pages and tab group are looked up by child path; init must run before showUI, which
        // reads m_General.
        m_General = tf.Find("RankList_General").gameObject.GetComponent<RankList_General>();
        m_Activity = tf.Find("RankList_Activity").gameObject.GetComponent<RankList_Activity>();
        m_TabGroup = tf.Find("TabGroup").gameObject.GetComponent<BasicTabGroup>();
    }

    private void setUnitEvent()
    {
        EventTriggerListener.Get(m_CloseBtn).onClick += ClickClose;
        ButtonEffectSoundListener.SetButtonSound(m_CloseBtn, EffectSound.UI_Close, EffectSound.None);
        EventTriggerListener.Get(m_BlockPage).onClick += ClickClose;
        ButtonEffectSoundListener.SetButtonSound(m_BlockPage, EffectSound.UI_Close, EffectSound.None);
    }

    private void TabChanged(int index)
    {
        // For example, with m_GeneralCount 3, tab 4 selects the Activity page and its key list
        // entry at 4 − 3 = 1.
        if (index < m_GeneralCount)
        {
            m_General.gameObject.SetActive(true);
            m_Activity.gameObject.SetActive(false);
            ReqRankListData(m_General.RankDataList.TopRankDataList[index], (int)RankUIType.General);
        }
        else
        {
            m_General.gameObject.SetActive(false);
            m_Activity.gameObject.SetActive(true);
            ReqRankListData(m_Activity.RankDataList.TopRankDataList[index - m_GeneralCount], (int)RankUIType.Activity);
        }
    }

    private void ClickClose(GameObject obj)
    {
        hideUI();
    }
}
