using System.Collections.Generic;


/// <summary>
/// Reply to a seat verification, carrying an error code, a cost per bet, a no-bonus count, the
/// on-screen symbol list, a used item id, a gain rate id and a list of SGainRateData. Every member
/// is a plain getter or setter. Lists are stored and returned by reference and are null until set.
/// The class declares IGainRateID and IGainRateDatas, which match getGainRateID and
/// getGainRateDatas.
/// </summary>
public class SSgjsGameSeatVerifyResult : IGainRateDatas, IGainRateID
{
	private int errorCode;

	private int costPerBet;

	private int noBonusCount;

	private List<int> screenSymbolList;

	private string useItemId;

	private int gainRateID;

	private List<SGainRateData> gainRateDatas;

	public SSgjsGameSeatVerifyResult()
	{
	}

	public int getErrorCode()
	{
		return errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	public List<int> getScreenSymbolList()
	{
		return screenSymbolList;
	}

	public void setScreenSymbolList(List<int> screenSymbolList)
	{
		this.screenSymbolList = screenSymbolList;
	}

	public int getCostPerBet()
	{
		return costPerBet;
	}

	public void setCostPerBet(int costPerBet)
	{
		this.costPerBet = costPerBet;
	}

	public int getNoBonusCount()
	{
		return noBonusCount;
	}

	public void setNoBonusCount(int noBonusCount)
	{
		this.noBonusCount = noBonusCount;
	}

	public string getUseItemId()
	{
		return useItemId;
	}

	public void setUseItemId(string useItemId)
	{
		this.useItemId = useItemId;
	}

	public int getGainRateID()
	{
		return gainRateID;
	}

	public void setGainRateID(int gainRateID)
	{
		this.gainRateID = gainRateID;
	}

	public List<SGainRateData> getGainRateDatas()
	{
		return gainRateDatas;
	}

	public void setGainRateDatas(List<SGainRateData> gainRateDatas)
	{
		this.gainRateDatas = gainRateDatas;
	}
}
