using System.Collections.Generic;

/// <summary>
/// BriraTra state: an active flag, a gain rate id, type data and bingo records.
/// </summary>
public class SSimpleBriraTraData
{
	private bool isActive;
	private int gainRateID;
	private List<SBriraTraTypeData> typeDatas;
	private List<SBriraTraBingoData> datas;

	public SSimpleBriraTraData()
	{
	}

	/// <summary>
	/// Named IsActive, not getActive. The setter is setActive.
	/// </summary>
	public bool IsActive()
	{
		return isActive;
	}

	public void setActive(bool isActive)
	{
		this.isActive = isActive;
	}

	public int getGainRateID()
	{
		return gainRateID;
	}

	public void setGainRateID(int gainRateID)
	{
		this.gainRateID = gainRateID;
	}

	public List<SBriraTraTypeData> getTypeDatas()
	{
		return typeDatas;
	}

	public void setTypeDatas(List<SBriraTraTypeData> typeDatas)
	{
		this.typeDatas = typeDatas;
	}

	public List<SBriraTraBingoData> getDatas()
	{
		return datas;
	}

	public void setDatas(List<SBriraTraBingoData> datas)
	{
		this.datas = datas;
	}
}
