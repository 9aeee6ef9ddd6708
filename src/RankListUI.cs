/*
 * Controller for the rank window on Layer.Third, switching between the general and activity pages.
 * showUI either requests fresh data, when the page's cache time has passed or no table has arrived
 * yet, or redraws the cached table. ReqRankListData sends the chosen table's id and the rank type.
 * RecvRankListData rebuilds the page's table list, dropdown and cache and then draws the table,
 * while RecvTimeOut reports a timeout. Every reply path lowers the waiting overlay that the
 * request raised.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class RankListUI : UIBase
{
	/// <summary>
	/// 初始時顯示的榜單項目數
	/// </summary>
	private const int DefaultPageItemCount = 10;
	private GameObject m_CloseBtn;
	private GameObject m_BlockPage;
	private GameObject m_TopPages;
	private RankList_General m_General;
	private RankList_Activity m_Activity;
	private RankListBase nowRankPage;
	private int TotalItemCount = 100;   //翻頁      废弃
	private bool boolOrder = false;
	private int rankType;
	private bool Isfirst = true;
	private string rankDescPhotoName = string.Empty;
	/// <summary>
	/// Cache lifetimes in milliseconds: 30 minutes (1,800,000) for general, 5 minutes (300,000) for
	/// activity.
	/// </summary>
	private const int generalDiffTime = 30 * 60 * 1000;  //一般排名更新時間差
	private const int activityDiffTime = 5 * 60 * 1000; //活動排名更新時間差
	private Image m_Farme;
	#region 複寫方法
	public RankListUI() : base(Layer.Third) { }

	public override void init()
	{
		Isfirst = true;
		findUnitObject();
		setUnitEvent();
	}
	public override void showUI(params object[] args)
	{
		long serverTime = User.instance.GameTime;
		int pass_Time = 0;
		// args[0] is the RankUIType value that picks the page and its frame height: 540 for
		// general, 500 for activity.
		int typeInt = Convert.ToInt32(args[0]);
		switch ((RankUIType)typeInt)
		{
			case RankUIType.General:
				pass_Time = generalDiffTime;
				m_General.gameObject.SetActive(true);
				m_Activity.gameObject.SetActive(false);
				nowRankPage = m_General;
				m_Farme.rectTransform.sizeDelta = new Vector2(1100, 540);
				break;
			case RankUIType.Activity:
				pass_Time = activityDiffTime;
				m_General.gameObject.SetActive(false);
				m_Activity.gameObject.SetActive(true);
				nowRankPage = m_Activity;
				m_Farme.rectTransform.sizeDelta = new Vector2(1100, 500);
				break;
		}

		RankListBase.ShowRankData studenData = nowRankPage.RankDataList;
		// Once the cache time has passed, or no table data has arrived yet, the next expiry is set
		// before the request goes out.
		if (serverTime > studenData.updateTime || studenData.lastRankTableData == null)//如果現在時間大於目前要求得的時間，就再跟server拿新資料
		{
			rankType = typeInt;
			// For example, GameTime 1,000,000 on the general page gives an expiry of 2,800,000.
			long newupdateTime = serverTime + pass_Time;
			nowRankPage.RankDataList.setUpdateTime(newupdateTime);
			ReqRankListData(studenData.lastTable);
		}
		else
		{
			if (rankType != typeInt)//如果現在時間小於目前要求得的時間，但是榜單類型不一致，修改類型後再去拿ＵＩ
			{
				rankType = typeInt;
				// rankType is shared by both pages, so switching to the other page rebuilds the
				// dropdown from that page's own cache.
				ReSetDropdown();
			}
			// On a fresh cache the table is drawn from cached data.
			changeTopPages(studenData.lastRankTableData);
		}

		base.showUI();
		HotKeyManager.Escmanger.Add(hideUI);
	}

	public override void hideUI()
	{
		base.hideUI();

		// Clears every Escape handler, not only this window's. The close sound plays here only
		// when Escape is down this frame, because the close buttons have their own sound.
		HotKeyManager.Escmanger.Clear();
		if (Input.GetKeyDown(KeyCode.Escape))
			AudioManager.instance.EffectSound_Play(EffectSound.UI_Close);
	}
	public override void Update(float dt)
	{

	}

	public override bool HandleEvent(GameEventArgs evt)
	{
		return true;
	}
	#endregion
	public Dictionary<int, RankTableInfo> getTopRankDataDic()
	{
		// nowRankPage is set by showUI, so this needs a prior showUI call.
		return nowRankPage.RankDataList.TopRankDataDic;
	}
	#region 實作方法
	/// <summary>
	/// 找出腳本封裝對應的物件
	/// </summary>
	private void findUnitObject()
	{
		Transform uiGameObject = UIGameObject.transform;

		m_CloseBtn = uiGameObject.Find("CloseBtn").gameObject;
		m_BlockPage = uiGameObject.Find("BG/BlockPage").gameObject;
		m_Farme = uiGameObject.Find("TopPages/Page/BG/Frame").gameObject.GetComponent<Image>();

		m_General = uiGameObject.Find("RankList_General").gameObject.GetComponent<RankList_General>();
		m_Activity = uiGameObject.Find("RankList_Activity").gameObject.GetComponent<RankList_Activity>();
	}

	private void setUnitEvent()
	{
		EventTriggerListener.Get(m_CloseBtn).onClick += ClickClose;
		ButtonEffectSoundListener.SetButtonSound(m_CloseBtn, EffectSound.UI_Close);
		EventTriggerListener.Get(m_BlockPage).onClick += ClickClose;
		ButtonEffectSoundListener.SetButtonSound(m_BlockPage, EffectSound.UI_Close);
	}
	private void ReSetDropdown()
	{
		nowRankPage.ReSetDropdown();
	}
	private void changeTopPages(RankTableData data, bool order = false)
	{
		nowRankPage.changeTopPages(data, order);
	}
	/// <summary>
	/// 送要求表單請求
	/// </summary>
	/// <param name="serialNumber">左上角表單需要知道自己是誰(index:1)</param>
	public void ReqRankListData(int serialNumber)
	{

		UIManager.instance.SetWaitingUIshow(true, 8000141, false);
		Dictionary<int, RankTableInfo> TopRankDataDic = nowRankPage.RankDataList.TopRankDataDic;

		//當不是第一次要求資料 && 有上方清單資料 && 上方清單中沒有目前選定的清單資料就不發送拜託 
		if (!Isfirst)
		{
			if (TopRankDataDic.Count != 0 && !TopRankDataDic.ContainsKey(serialNumber))
			{
				UIManager.instance.SetWaitingUIshow(false);
				return;
			}
		}

		// With no table list cached yet, the id goes out empty; otherwise serialNumber must be a
		// key of the dictionary.
		string rankTableId = TopRankDataDic.Count != 0 ? TopRankDataDic[serialNumber].getRankId() : string.Empty;

		RankingRequest dataSet = new RankingRequest();
		dataSet.setRankId(rankTableId);
		dataSet.setRankStatus(rankType);

		// The reply goes to RecvRankListData, or to RecvTimeOut when none comes.
		MessageHandler.instance.send(MessageTypeID.C_GET_RANKING_TABLE_DATA_REQUEST, MessageTypeID.S_GET_RANKING_TABLE_DATA_RESPONSE,
			dataSet, RecvRankListData, RecvTimeOut, false, ModuleIDType.RANKHANDLER);
	}

	private void RecvRankListData(object obj)
	{
		RankingResponse g_data = obj as RankingResponse;
		if (g_data == null)
		{
			UIManager.instance.SetWaitingUIshow(false);
			return;
		}
		// Error code 120001 is let through like success; other failures show the error and stop,
		// clearing the waiting overlay.
		if (g_data.getErrorCode() == 120001)
		{

		}
		else if (!MessageErrorCodeManager.instance.CheckReturnSucess(g_data.getErrorCode().ToString(), MessageBoxPos.Msg))
		{
			UIManager.instance.SetWaitingUIshow(false);
			return;
		}
		// 設定 QM 下拉選單到自己排名的榜單名稱上

		List<RankTableInfo> v_ranktableinfo = g_data.getRankTableInfos();

		// Keys are list positions, so three infos become keys 0, 1 and 2, and each info must
		// appear only once. lastTable becomes the key whose rank id equals the returned table's
		// id, and it keeps its old value if none matches.
		nowRankPage.RankDataList.setTopRankDataDic(v_ranktableinfo.ToDictionary(x => (v_ranktableinfo.IndexOf(x)), x => x));
		List<int> indexList = new List<int>();
		foreach (KeyValuePair<int, RankTableInfo> temp in nowRankPage.RankDataList.TopRankDataDic)
		{
			if (temp.Value.getRankId().Equals(g_data.getRankTableData().getRankId()))
			{
				nowRankPage.RankDataList.setlastTable(temp.Key);
			}
			indexList.Add(temp.Key);
		}

		// The list and lastTable must be set before ReSetDropdown, which reads them to build and
		// select the options.
		nowRankPage.RankDataList.setTopRankDataList(indexList);

		//這邊會通知下拉刷新
		boolOrder = false;
		Isfirst = false;
		ReSetDropdown();
		nowRankPage.RankDataList.setlastRankTableData(g_data.getRankTableData());

		changeTopPages(g_data.getRankTableData());
		UIManager.instance.SetWaitingUIshow(false);
	}

	private void RecvTimeOut(object obj)
	{
		string key_String = StringTable_AMFConfig.instance.GetString(8000141);//排行榜

		string v_Message = string.Format("{0}(time out)", key_String);
		MessageBoxUI m_messageboxUI = UIManager.instance.GetUI<MessageBoxUI>(true);
		// Both the OK callback and the second callback lower the waiting overlay left up by
		// ReqRankListData.
		m_messageboxUI.ShowSystemWindow(v_Message, MessageBoxType.BOX_OK, delegate (object param)
		{
			UIManager.instance.SetWaitingUIshow(false);

		}, null, null, null, false, delegate (object param)
		{
			UIManager.instance.SetWaitingUIshow(false);

		}, true, 7f, 548, true);
	}
	#endregion

	private void ClickClose(GameObject obj)
	{
		// The close button and a click on the backdrop both hide the window.
		switch (obj.name)
		{
			case "CloseBtn":
				hideUI();
				break;
			case "BlockPage":
				hideUI();
				break;

		}
	}

	private void CloseUI(GameObject obj)
	{
		hideUI();
	}
}
