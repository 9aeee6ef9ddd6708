using System.Collections.Generic;

/// <summary>
/// Base class for machine list replies. It carries the gain rate id, the gain rate data and the
/// BriraTra lists.
/// </summary>
public class SSlotDMMachineListResponse : IGainRateDatas, IGainRateID, IBriraTraData
{
	private int gainRateID;
	
	private List<SGainRateData> gainRateDatas;

	private List<SSimpleBriraTraData> briratraDatas;

	public SSlotDMMachineListResponse()
	{
	}

	public List<SGainRateData> getGainRateDatas()
	{
		return gainRateDatas;
	}

	public void setGainRateDatas(List<SGainRateData> gainRateDatas)
	{
		this.gainRateDatas = gainRateDatas;
	}

	public int getGainRateID()
	{
		return gainRateID;
	}

	public void setGainRateID(int gainRateID)
	{
		this.gainRateID = gainRateID;
	}




	/// <summary>
	/// Returns the stored list itself, not a copy.
	/// </summary>
	public List<SSimpleBriraTraData> getBriratraDatas()
	{
		return briratraDatas;
	}

	public void setBriratraDatas(List<SSimpleBriraTraData> briratraDatas)
	{
		this.briratraDatas = briratraDatas;
	}

} 
