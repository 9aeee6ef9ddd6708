/*
 * Activity rank page. changeTopPages fills the activity title, a time line, the player's best
 * entry and the column headers, then hands the rows unsorted to the base scroll list. The rule
 * button shows only when the table names a description image. Clicking it downloads that image
 * onto the rule page, which either close control hides.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class RankList_Activity : RankListBase
{
	[SerializeField]
	private GameObject m_ActivityRuleBtn;
	[SerializeField]
	private GameObject m_ActivityRulePage;
	[SerializeField]
	private GameObject m_ActivityRuleCloseBtn;
	[SerializeField]
	private Image m_ActivityRuleImage;
	#region 活動排名

	[SerializeField]
	private Text m_Activity_Title;
	[SerializeField]
	private Text m_Activity_Times;

	[SerializeField]
	private Text m_Text_nowRank;
	[SerializeField]
	private Text m_Text_Rank;
	[SerializeField]
	private Text m_Text_Name;
	[SerializeField]
	private Text m_Text_GameName;
	[SerializeField]
	private Text m_Text_SeatID;
	[SerializeField]
	private Text m_Text_Score;
	[SerializeField]
	private Text m_Text_Place;
	private string rankDescPhotoName = string.Empty;
	#endregion
	void Awake()
	{
		// rankType 1 is passed on to each cell and to the dropdown's request. The list prefab and
		// the owning UI are fetched here as well.
		rankType = 1;
		EventTriggerListener.Get(m_ActivityRuleBtn).onClick += ClickActivityRuleBtn;
		ButtonEffectSoundListener.SetButtonSound(m_ActivityRuleBtn, EffectSound.UI_Choose);
		EventTriggerListener.Get(m_ActivityRulePage).onClick += ClickCloseActivityRulePage;
		ButtonEffectSoundListener.SetButtonSound(m_ActivityRulePage, EffectSound.UI_Close);
		EventTriggerListener.Get(m_ActivityRuleCloseBtn).onClick += ClickCloseActivityRulePage;
		ButtonEffectSoundListener.SetButtonSound(m_ActivityRuleCloseBtn, EffectSound.UI_Close);

		m_RankListItem = ResourceCenter.instance.getResource("RankListEntry_Activity", ".prefab", "Prefabs/UI/") as GameObject;

		m_RanklistUI = UIManager.instance.GetUI<newRankListUI>(true);
	}

	#region 活動排名

	/// <summary>
	/// 改變表格資料
	/// </summary>
	public override void changeTopPages(RankTableData data, bool order = false)
	{
		rankList = data.getRankData();
		rankDescPhotoName = data.getRankDescPhotoName();
		m_Activity_Title.text = string.Empty;
		m_Activity_Times.text = string.Empty;

		m_ActivityRuleBtn.SetActive(!string.IsNullOrEmpty(rankDescPhotoName));

		string v_front_string = string.Empty;
		long v_render_time = 0;

		// Server times are multiplied by 1000 to match the GameTime they are compared with, e.g.
		// 5,000 becomes 5,000,000. Before the start, the start time is shown with string 60200312;
		// after it, the end time is shown with 60200303.
		long time_StartTime = data.getStartTime() * 1000;
		if (time_StartTime > User.instance.GameTime)
		{
			v_front_string = StringTable_AMFConfig.instance.GetString(60200312);
			v_render_time = time_StartTime;
		}
		else
		{
			v_front_string = StringTable_AMFConfig.instance.GetString(60200303);
			v_render_time = data.getEndTime() * 1000;
		}

		// The time is converted in LoginConfig.localTimeZone and formatted as year/month/day
		// hours:minutes:seconds, which fills {0} of the chosen string.
		System.DateTime tm_tailend_datetime = TimerManager.instance.transDateTime(v_render_time, LoginConfig.localTimeZone, 10000);
		string v_time_string = string.Format("{0:yyyy/MM/dd HH:mm:ss}", tm_tailend_datetime);

		RankBestData bestData = data.getBestData();
		RankBestData g_bestData = bestData;
		// The best-entry column and value arrays need at least five entries. Slots 1 to 4 join a
		// column title with its value, and an empty rank shows "--".
		m_Text_nowRank.text = g_bestData.getBestRankDataColumns()[0];
		m_Text_Rank.text = (string.IsNullOrEmpty(g_bestData.getBestRankData()[0])) ? "--" : g_bestData.getBestRankData()[0];
		m_Text_Name.text = User.NickNameDefaultFormat(g_bestData.getPlayerName(), (int)System.Math.Round(m_Text_Name.fontSize * .75f, 0));
		m_Text_GameName.text = g_bestData.getBestRankDataColumns()[1] + g_bestData.getBestRankData()[1];
		m_Text_Score.text = g_bestData.getBestRankDataColumns()[2] + g_bestData.getBestRankData()[2];
		m_Text_SeatID.text = g_bestData.getBestRankDataColumns()[3] + g_bestData.getBestRankData()[3];
		m_Text_Place.text = g_bestData.getBestRankDataColumns()[4] + g_bestData.getBestRankData()[4];
		m_Activity_Title.text = data.getActivityName();

		m_Activity_Times.text = string.Format(v_front_string, v_time_string);

		m_NoteTile.SetBar(data.getTableFieldName());
		initItemListGridGoup(rankList);
	}

	private void ClickActivityRuleBtn(GameObject obj)
	{
		if (string.IsNullOrEmpty(rankDescPhotoName))
		{
			return;
		}
		string rankDecePath = UtilityConfig.getRankActivityPath(rankDescPhotoName);
		// The coroutine runs on a MonoBehaviour of the clicked button, which must have one.
		obj.GetComponent<MonoBehaviour>().StartCoroutine(GetActivityRuleImage(rankDecePath));
	}

	private void ClickCloseActivityRulePage(GameObject obj)
	{
		m_ActivityRulePage.SetActive(false);
	}

	private IEnumerator GetActivityRuleImage(string url)
	{
		WWW www = new WWW(url);
		yield return www;
		if (string.IsNullOrEmpty(www.error))
		{
			// White removes any tint; the sprite covers the whole texture with its pivot at the
			// lower-left corner.
			m_ActivityRuleImage.color = Color.white;
			m_ActivityRuleImage.sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), Vector2.zero);

			m_ActivityRulePage.SetActive(true);
		}
		else
		{
			// On failure only a log is written, and the rule page stays as it was.
			Debuger.LogError(string.Format("RankListUI Load RuleImage error. path = {0}, error = {1}", url, www.error));
		}
	}
	#endregion
}
