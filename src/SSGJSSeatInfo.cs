using System.Collections.Generic;


/// <summary>
/// Full seat record, as held in the hall machine list, that serves as both an ISeatInfo and an
/// ISeatInfoHistory over one set of fields. The interface getters are aliases: getGuid and
/// getKeepguid return ownerId, getMachineid returns machineNum, getStat returns seatStatus and
/// getHall returns hallId. GetUnbonusCount and GetHistorysCount return the no-bonus count and the
/// earlier-counts list. The two Copy overloads refresh separate halves, identity and status from an
/// ISeatInfo and bonus history from an ISeatInfoHistory, so a full refresh needs both calls.
/// </summary>
public class SSGJSSeatInfo : ISeatInfoHistory, ISeatInfo
{
	private string hallId;

	private string seatId;

	/// <summary>
	/// This class has no setter for it; getGainRateID returns whatever it holds, 0 by default.
	/// </summary>
	private int gainRateID;

	private string gainRate;

	private int machineNum;

	private int noBonusCount;

	private List<int> prevNoBonusCountList;

	private int seatStatus;

	private string ownerId;

	private string ownerName;

	private bool gender;

	public SSGJSSeatInfo()
	{
	}

	public string getHallId()
	{
		return hallId;
	}

	public void setHallId(string hallId)
	{
		this.hallId = hallId;
	}

	public string getSeatId()
	{
		return seatId;
	}

	public void setSeatId(string seatId)
	{
		this.seatId = seatId;
	}

	public int getMachineNum()
	{
		return machineNum;
	}

	public void setMachineNum(int machineNum)
	{
		this.machineNum = machineNum;
	}

	public int getSeatStatus()
	{
		return seatStatus;
	}

	public void setSeatStatus(int seatStatus)
	{
		this.seatStatus = seatStatus;
	}

	public bool isGender()
	{
		return gender;
	}

	public void setGender(bool gender)
	{
		this.gender = gender;
	}

	public string getOwnerId()
	{
		return ownerId;
	}

	public void setOwnerId(string ownerId)
	{
		this.ownerId = ownerId;
	}

	public string getOwnerName()
	{
		return ownerName;
	}

	public void setOwnerName(string ownerName)
	{
		this.ownerName = ownerName;
	}

	public string getKeepguid()
	{
		return ownerId;
	}

	public int getStat()
	{
		return seatStatus;
	}

	public int getNoBonusCount()
	{
		return noBonusCount;
	}

	public void setNoBonusCount(int noBonusCount)
	{
		this.noBonusCount = noBonusCount;
	}

	public List<int> GetprevNoBonusCountList()
	{
		return prevNoBonusCountList;
	}

	public void setPrevNoBonusCountList(List<int> prevNoBonusCountList)
	{
		this.prevNoBonusCountList = prevNoBonusCountList;
	}

	public List<int> getUnopenlist()
	{
		return prevNoBonusCountList;
	}

	int ISeatInfoHistory.GetUnbonusCount()
	{
		return noBonusCount;
	}

	List<int> ISeatInfoHistory.GetHistorysCount()
	{
		return getUnopenlist();
	}

	/// <summary>
	/// Copies the count and stores the source's list exactly as returned, without copying it. Hall,
	/// seat and owner fields are left untouched.
	/// </summary>
	public void Copy(ISeatInfoHistory history)
	{
		noBonusCount = history.GetUnbonusCount();
		prevNoBonusCountList = history.getUnopenlist();
	}

	public bool IsGender()
	{
		return gender;
	}

	public string getNickname()
	{
		return ownerName;
	}

	/// <summary>
	/// IsPartner and IsVerify throw NotSupportedException; Copy(ISeatInfo) calls neither of them.
	/// </summary>
	public bool IsPartner()
	{
		throw new System.NotSupportedException();
	}

	public string getHall()
	{
		return hallId;
	}

	public string getSeatid()
	{
		return seatId;
	}

	public string getGuid()
	{
		return ownerId;
	}

	public int getMachineid()
	{
		return machineNum;
	}

	public bool IsVerify()
	{
		throw new System.NotSupportedException();
	}

	/// <summary>
	/// hallId, gainRateID, noBonusCount and the earlier-counts list keep their current values.
	/// </summary>
	public void Copy(ISeatInfo seatInfo)
	{
		ownerId = seatInfo.getGuid();
		machineNum = seatInfo.getMachineid();
		ownerName = seatInfo.getNickname();
		seatId = seatInfo.getSeatid();
		seatStatus = seatInfo.getStat();
		gender = seatInfo.IsGender();
	}

	public int getGainRateID()
	{
		return gainRateID;
	}
}
