/*
 * One row cell of the rank scroll list. InputData must come first, since it stores the rows and
 * rank type that ScrollCellIndex later reads. ScrollCellIndex then sets the cell's index, picks
 * the row background, fills the texts by column and fades the cell in. AlphaReflash resets the
 * fade so the next StartLight plays it again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;
using System.Linq;

[SerializeField]
public class RankListEntry : MonoBehaviour, LoopScrollRectItem
{
	public List<GameObject> BGList;
	public List<Text> EntryText;
	public RankUIType rankType;
	private List<List<string>> m_RankData;
	private CanvasGroup m_CanvasGroup;
	public float m_waitscend;
	/// <summary>
	/// Highest index that still fades in; InputData sets it to 7 for General and 5 for other types.
	/// </summary>
	private int LIST_COUNT = 7;
	#region 介面方法

	#region ILoopScrollRectItem
	public int itemIndex { get; set; }
	#endregion

	#region MonoBehaviour
	public void Awake()
	{
		for (int i = 0; i < EntryText.Count; i++)
		{
			EntryText[i].text = string.Empty;

		}
		// The object needs a CanvasGroup; starting at alpha 0 makes the first StartLight fade in.
		m_CanvasGroup = this.GetComponent<CanvasGroup>();
		m_CanvasGroup.alpha = 0;
	}

	public void StartLight()
	{
		// Cells past LIST_COUNT appear at once. Earlier ones fade over 0.5 s after a delay of
		// index × 0.1 s, so in General index 3 waits 0.3 s, index 7 waits 0.7 s, and index 8 shows
		// at once. A cell that is already opaque is not tweened again.
		if (itemIndex > LIST_COUNT)
		{
			m_CanvasGroup.alpha = 1;
		}
		else if (m_CanvasGroup.alpha != 1)
		{
			m_waitscend = (itemIndex * 0.1f);
			m_CanvasGroup.DOFade(1, 0.5f).SetDelay(m_waitscend);
		}
		else
		{
			m_CanvasGroup.alpha = 1;
		}
	}
	#endregion
	#endregion

	public void InputData(object[] args)
	{
		m_RankData = args[0] as List<List<string>>;
		rankType = (RankUIType)Convert.ToInt32(args[1]);
		LIST_COUNT = rankType == RankUIType.General ? 7 : 5;
		if (itemIndex >= m_RankData.Count)
		{
			this.gameObject.SetActive(false);
		}
		else
		{
			this.gameObject.SetActive(true);
		}
	}

	#region 實作方法
	private void ScrollCellIndex(int index)
	{
		this.itemIndex = index;
		this.gameObject.name = "rankentry" + itemIndex;

		this.gameObject.SetActive(true);

		setBGList(itemIndex);

		setRankData(itemIndex);

		StartLight();

	}

	public void AlphaReflash()
	{
		m_CanvasGroup.alpha = 0;
	}

	private void setBGList(int index)
	{
		if (index >= m_RankData.Count)
			return;

		// Column 0 is a 1-based rank, so rank 1 lights background 0. A rank past the list lights
		// the last one, e.g. rank 9 with 4 backgrounds lights index 3, and a rank of 0 or less
		// lights none.
		int v_rank = Convert.ToInt32(m_RankData[index][0]) - 1;
		if (v_rank >= BGList.Count)
		{
			v_rank = BGList.Count - 1;
		}
		for (int i = 0; i < BGList.Count; i++)
		{
			if (i == v_rank)
			{
				BGList[i].SetActive(true);
			}
			else
			{
				BGList[i].SetActive(false);
			}

		}
	}
	private void setRankData(int index)
	{
		if (index >= m_RankData.Count)
		{
			this.gameObject.SetActive(false);
			return;
		}
		else
		{
			this.gameObject.SetActive(true);
		}

		switch (rankType)
		{
			case RankUIType.General:
				setGeneralEntry(index);
				break;
			case RankUIType.Activity:
				setActivityEntry(index);
				break;
		}

	}

	private void setGeneralEntry(int index)
	{
		// EntryText needs one Text per column. Column 0 must be numeric, and ranks 1–3 show no
		// number.
		for (int i = 0; i < m_RankData[index].Count; i++)
		{
			string e_data = m_RankData[index][i];
			Text rankText = EntryText[i];
			switch (i)
			{
				//排名
				case 0:
					rankText.text = (Convert.ToInt32(e_data) <= 3) ? string.Empty : e_data;
					break;
				//暱稱
				case 1:
					// The name limit is 75% of the font size, rounded, e.g. size 24 gives 18.
					rankText.text = User.NickNameDefaultFormat(e_data, (int)Math.Round(rankText.fontSize * .75f, 0));
					break;
				//遊戲一數據
				case 2:
					rankText.text = e_data;
					break;
				//遊戲二數據
				case 3:
					rankText.text = e_data;
					break;
				//更新時間
				case 4:
					long t; bool v;
					// A numeric column 4 goes through TransStringTimeTotal with each '-' turned
					// into a line break; any other text is shown as sent.
					v = long.TryParse(e_data, out t);
					if (v)
					{
						string temp = TimerManager.instance.TransStringTimeTotal(t, 10000000).Replace('-', '\n');

						rankText.text = temp;
					}
					else
						rankText.text = e_data;
					break;
			}
		}
	}

	private void setActivityEntry(int index)
	{
		for (int i = 0; i < m_RankData[index].Count; i++)
		{
			string e_data = m_RankData[index][i];
			Text rankText = EntryText[i];
			switch (i)
			{
				//排名
				case 0:
					rankText.text = (Convert.ToInt32(e_data) <= 3) ? string.Empty : e_data;
					break;
				//暱稱
				case 1:
					rankText.text = User.NickNameDefaultFormat(e_data, (int)Math.Round(rankText.fontSize * .75f, 0));
					break;
				default:
					rankText.text = e_data;
					break;

			}
		}
	}

	#endregion

}
