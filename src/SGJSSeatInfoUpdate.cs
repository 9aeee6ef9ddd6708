/// <summary>
/// Status update for one seat that implements ISeatInfo by mapping the interface getters onto its
/// own fields: getGuid reads ownerId, getNickname reads ownerName, getStat reads seatStatus, and
/// getSeatid and getMachineid read the seat and machine ids. IsPartner, getHall, IsVerify and
/// getGainRateID throw NotSupportedException, so code holding this object as an ISeatInfo must not
/// call them.
/// </summary>
public class SGJSSeatInfoUpdate : ISeatInfo
{
	private string seatId;

	private int machineId;

	private int seatStatus;

	private string ownerId;

	private string ownerName;

	private bool gender;

	public SGJSSeatInfoUpdate()
	{
	}

	public string getSeatId()
	{
		return seatId;
	}

	public void setSeatId(string seatId)
	{
		this.seatId = seatId;
	}

	public int getSeatStatus()
	{
		return seatStatus;
	}

	public void setSeatStatus(int seatStatus)
	{
		this.seatStatus = seatStatus;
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

	public bool isGender()
	{
		return gender;
	}

	public void setGender(bool gender)
	{
		this.gender = gender;
	}

	public int getMachineId()
	{
		return machineId;
	}

	public void setMachineId(int machineId)
	{
		this.machineId = machineId;
	}

	public bool IsGender()
	{
		return gender;
	}

	public string getNickname()
	{
		return ownerName;
	}

	public bool IsPartner()
	{
		throw new System.NotSupportedException();
	}

	public string getHall()
	{
		throw new System.NotSupportedException();
	}

	public string getSeatid()
	{
		return seatId;
	}

	public string getGuid()
	{
		return ownerId;
	}

	public int getStat()
	{
		return seatStatus;
	}

	public int getMachineid()
	{
		return machineId;
	}

	public bool IsVerify()
	{
		throw new System.NotSupportedException();
	}

	/// <summary>
	/// Pulls the six stored fields from any ISeatInfo. It calls none of the throwing getters, so
	/// copying from another SGJSSeatInfoUpdate succeeds.
	/// </summary>
	public void Copy(ISeatInfo seatInfo)
	{
		ownerId = seatInfo.getGuid();
		machineId = seatInfo.getMachineid();
		ownerName = seatInfo.getNickname();
		seatId = seatInfo.getSeatid();
		seatStatus = seatInfo.getStat();
		gender = seatInfo.IsGender();
	}

	public int getGainRateID()
	{
		throw new System.NotSupportedException();
	}
}
