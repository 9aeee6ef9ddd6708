/*
 * Fills one row of a looping scroll list of suspended accounts with player name, reason, and start
 * and end dates. The row gets its data from AnnouncementUI. ScrollCellIndex finds that UI, asks it
 * for more data when the row reaches the last loaded index, then sets the striped background and
 * fills the text. InputData must supply the loaded row count first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SuspensionItem : MonoBehaviour, LoopScrollRectItem
{
	private AnnouncementUI m_AnnouncementUI;

	private GameObject m_OddBG;

	private Text m_Name;

	private Text m_Reason;

	private Text m_StartDate;

	private Text m_EndDate;

	private TerminatedAccountData m_SuspensionData;

	private int m_ListTotalCount;

	public int itemIndex
	{
		get;
		set;
	}

	public void Awake()
	{
		m_OddBG = transform.Find("OddBG").gameObject;
		m_Name = transform.Find("Name").GetComponent<Text>();
		m_Reason = transform.Find("Reason").GetComponent<Text>();
		m_StartDate = transform.Find("StartDate").GetComponent<Text>();
		m_EndDate = transform.Find("EndDate").GetComponent<Text>();
	}

	public void Init()
	{
		m_Name.text = string.Empty;
		m_Reason.text = string.Empty;
		m_StartDate.text = string.Empty;
		m_EndDate.text = string.Empty;
	}

	public void CreateData(int index)
	{
		itemIndex = index;
		// Indices are zero-based, so rows 0, 2, 4… show the OddBG stripe and rows 1, 3, 5… hide
		// it.
		if ((index + 1) % 2 != 0)
		{
			m_OddBG.SetActive(true);
		}
		else
		{
			m_OddBG.SetActive(false);
		}
	}

	public void UpdateData(int pageIndex)
	{
		itemIndex = pageIndex;
		// m_AnnouncementUI is set only in ScrollCellIndex, so that must run first. When no record
		// exists for the index, the row is blanked.
		if (!m_AnnouncementUI.GetSuspensionData(itemIndex, out m_SuspensionData))
		{
			m_Name.text = string.Empty;
			m_Reason.text = string.Empty;
			m_StartDate.text = string.Empty;
			m_EndDate.text = string.Empty;
		}
		else
		{
			m_Name.text = User.NickNameFormat(m_SuspensionData.getPlayerName(), "#c00000", (int)Math.Round(m_Name.fontSize * 0.75f));
			m_Reason.text = m_SuspensionData.getReason();
			m_StartDate.text = TimerManager.instance.transDateTime(m_SuspensionData.getStartTime(), LoginConfig.localTimeZone, 10000000L).ToString("yyyy/MM/dd");
			long endTime = m_SuspensionData.getEndTime();
			// An end time of -1 shows a fixed label instead of a date.
			m_EndDate.text = ((endTime != -1) ? TimerManager.instance.transDateTime(m_SuspensionData.getEndTime(), LoginConfig.localTimeZone, 10000000L).ToString("yyyy/MM/dd") : "永久停權");
		}
	}

	public void InputData(params object[] args)
	{
		// Expects args[0] to be a boxed int holding the number of rows loaded so far.
		m_ListTotalCount = (int)args[0];
	}

	private void ScrollCellIndex(int index)
	{
		m_AnnouncementUI = UIManager.instance.GetUI<AnnouncementUI>(true);
		itemIndex = index;
		// With a total of 20, index 19 or higher asks AnnouncementUI for the next batch before the
		// row is filled.
		if (index >= m_ListTotalCount - 1)
		{
			m_AnnouncementUI.SuspensionListDataUpdate();
		}
		CreateData(index);
		UpdateData(index);
	}
}
