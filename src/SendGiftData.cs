/*
 * Holds three lists of gift notifications. Assigning NotifyList recounts how many entries await
 * action from the current user and sets NotifyCenter's SendGiftMessage flag from that count.
 */
using UG;
using System.Collections.Generic;

public class SendGiftData
{
	private List<NotifyData> m_lNotify;

	private List<NotifyData> m_lRecord;

	private List<NotifyData> m_lDetail;

	private int m_iNeedAnswer;

	/// <summary>
	/// The setter counts entries in stages 1 or 3 aimed at the user's nickname, and in stages 2, 6,
	/// 8, 9, 10 or 11 sent by it. For example, a stage 1 entry to the user plus a stage 4 entry
	/// gives 1, so the flag is set to true. A null list throws at the foreach.
	/// </summary>
	public List<NotifyData> NotifyList
	{
		get
		{
			return this.m_lNotify;
		}
		set
		{
			this.m_lNotify = value;
			// Cleared first so the count reflects only the newly assigned list.
			this.m_iNeedAnswer = 0;
			foreach (NotifyData current in this.m_lNotify)
			{
				if ((current.stage == 1 && current.targerName == User.instance.userData.NickName) || (current.stage == 2 && current.senderName == User.instance.userData.NickName) || (current.stage == 3 && current.targerName == User.instance.userData.NickName) || (current.stage == 6 && current.senderName == User.instance.userData.NickName) || (current.stage == 8 && current.senderName == User.instance.userData.NickName) || (current.stage == 9 && current.senderName == User.instance.userData.NickName) || (current.stage == 10 && current.senderName == User.instance.userData.NickName) || (current.stage == 11 && current.senderName == User.instance.userData.NickName))
				{
					this.m_iNeedAnswer++;
				}
			}
			NotifyCenter.instance.SendGiftMessage = ((this.m_iNeedAnswer != 0) ? true : false);
		}
	}

	/// <summary>
	/// Updated only by the NotifyList setter, so it stays 0 until a list is assigned.
	/// </summary>
	public int NeedAnswer
	{
		get
		{
			return this.m_iNeedAnswer;
		}
	}

	public List<NotifyData> RecordList
	{
		get
		{
			return this.m_lRecord;
		}
		set
		{
			this.m_lRecord = value;
		}
	}

	public List<NotifyData> DetailList
	{
		get
		{
			return this.m_lDetail;
		}
		set
		{
			this.m_lDetail = value;
		}
	}
}
