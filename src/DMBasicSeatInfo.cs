/// <summary>
/// Base seat record holding identity, hall, stat, machine number, gain rate and three flags, each
/// behind a getter and setter. Subclasses reach the fields directly because they are protected, and
/// Copy refreshes one seat from any ISeatInfo.
/// </summary>
public class DMBasicSeatInfo : ISeatInfo
{
	protected string hall;

	protected string seatid;

	protected int gainRateID;

	protected string gainRate;

	protected string guid;

	protected string nickname;

	protected int stat;

	protected int machineid;

	protected bool isgender;

	protected bool isVerify;

	protected bool isPartner;

	public bool IsGender()
	{
		return isgender;
	}

	public void setGender(bool isgender)
	{
		this.isgender = isgender;
	}

	public string getNickname()
	{
		return nickname;
	}

	public void setNickname(string nickname)
	{
		this.nickname = nickname;
	}

	public bool IsPartner()
	{
		return isPartner;
	}

	public void setPartner(bool isPartner)
	{
		this.isPartner = isPartner;
	}

	public string getHall()
	{
		return hall;
	}

	public void setHall(string hall)
	{
		this.hall = hall;
	}

	public string getSeatid()
	{
		return seatid;
	}

	public void setSeatid(string seatid)
	{
		this.seatid = seatid;
	}

	public string getGuid()
	{
		return guid;
	}

	public void setGuid(string guid)
	{
		this.guid = guid;
	}

	public int getStat()
	{
		return stat;
	}

	public void setStat(int stat)
	{
		this.stat = stat;
	}

	public int getMachineid()
	{
		return machineid;
	}

	public void setMachineid(int machineid)
	{
		this.machineid = machineid;
	}

	public bool IsVerify()
	{
		return isVerify;
	}

	public void setVerify(bool isVerify)
	{
		this.isVerify = isVerify;
	}

	public int getGainRateID()
	{
		return gainRateID;
	}

	public void setGainRateID(int gainRateID)
	{
		this.gainRateID = gainRateID;
	}

	public string getGainRate()
	{
		return gainRate;
	}

	public void setGainRate(string gainRate)
	{
		this.gainRate = gainRate;
	}

	/// <summary>
	/// Takes only guid, hall, machineid, nickname, seatid, stat and the gender flag from the
	/// source; gainRateID, gainRate, isVerify and isPartner keep this object's current values. A
	/// null seatInfo throws on the first call.
	/// </summary>
	public void Copy(ISeatInfo seatInfo)
	{
		guid = seatInfo.getGuid();
		hall = seatInfo.getHall();
		machineid = seatInfo.getMachineid();
		nickname = seatInfo.getNickname();
		seatid = seatInfo.getSeatid();
		stat = seatInfo.getStat();
		isgender = seatInfo.IsGender();
	}
}
