/*
 * A scrolling-list row that shows one bulletin's date, time, title and "new" icon and forwards
 * clicks to AnnouncementUI. InputData must run first to hand over the shared bulletin list and the
 * last-modified time. ScrollCellIndex then rebinds the button and calls CreateData, which sets the
 * alternating background, and UpdateData, which fills the text from the list entry at itemIndex.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NewsItemEntry : MonoBehaviour, LoopScrollRectItem
{
    AnnouncementUI m_AnnouncementUI;
	GameObject m_OddBG;
	GameObject m_NewsIcon;
	GameObject m_ContextBtn;
	Text m_Date;
	Text m_Time;
	Text m_Title;
	Button m_Button;

	int m_Type;
	long m_LastModifyTime;

	List<BulletinTitleInfo> m_NewsList;
	public int itemIndex { get; set; }
	public int ItemBulletinID { 
		get {
			return m_NewsList[itemIndex].bulletinId;
		} 
	}

	void Awake()
	{
		m_OddBG = this.transform.Find("OddBG").gameObject;
		m_NewsIcon = this.transform.Find("NewIcon").gameObject;
		m_ContextBtn = this.transform.Find ("ContextBtn").gameObject;
		m_Date = this.transform.Find ("Text_Date").GetComponent<Text> ();
		m_Time = this.transform.Find ("Text_Time").GetComponent<Text> ();
		m_Title = this.transform.Find ("Text_Title").GetComponent<Text> ();
		m_Button = this.GetComponent<Button>();
	}

    public void CreateData(int index)
    {
		itemIndex = index;
		// Row 0 gives (0+1)%2 = 1, so the background shows on rows 0, 2, 4 and is hidden on rows
		// 1, 3, 5.
		if ((index + 1) % 2 != 0)
		{
			m_OddBG.SetActive(true);
		}
		else
		{
			m_OddBG.SetActive(false);
		}
	}

	public void UpdateData(int pageinde)
	{
		itemIndex = pageinde;
		setItemData(itemIndex);
	}

	private void setItemData(int index)
	{
		BulletinTitleInfo data = null;
		// An index past the end of the list leaves the row's previous contents on screen.
		if (index < m_NewsList.Count)
		{
			data = m_NewsList[index];
		}

		if (data == null)	return;

		// The icon shows only for bulletins that started after the stored last-modified time.
		m_NewsIcon.SetActive(data.startTime > m_LastModifyTime);

		// startTime is multiplied by 1000 in long arithmetic before formatting. The text is split
		// on '-', with the first piece used as the date and the second as the time.
		string[] timeStrings = TimerManager.instance.TransStringTimeTotal(data.startTime * 1000L, 10000).Split('-');
		m_Date.text = string.IsNullOrEmpty(timeStrings[0]) ? string.Empty : timeStrings[0];
		m_Time.text = string.IsNullOrEmpty(timeStrings[1]) ? string.Empty : timeStrings[1];

    	m_Title.text = data.title;
		
	}

	public void InputData(params object[] args)
	{
		// The argument order is fixed: [0] type, [1] bulletin list, [2] last-modified time.
		m_NewsList = (args[1] as List<BulletinTitleInfo>);
		m_Type = System.Convert.ToInt32(args[0]);
		m_LastModifyTime = System.Convert.ToInt64(args[2]);
	}
	
	private void ScrollCellIndex(int index)
    {
        m_AnnouncementUI = UIManager.instance.GetUI<AnnouncementUI>(true);
		itemIndex = index;
		m_Button.onClick.RemoveAllListeners();
        m_Button.onClick.AddListener(() =>
        {
            // itemIndex is read when the click happens, so a recycled row sends the bulletin it
            // currently shows.
            m_AnnouncementUI.NewsItemButton(m_NewsList[itemIndex].bulletinId);
        });
        CreateData(index);
		UpdateData(index);
	}
}
