using System.Collections.Generic;

/// <summary>
/// Seat verify reply holding an error code, symbol list, unfull count, item id, gain rate id and
/// gain rate entries, read through several interfaces. Subclasses such as the HUNTER reply build on
/// getSymbol, so symbol is the list their result queues are made from.
/// </summary>
public class SlotGameDoSeatVerifyResponse : IGainRateDatas, IGainRateID, ISlotGameDoSeatVerifyResponse
{
	private int errorCode;

	/// <summary>
	/// Null until setSymbol runs; the setters store the lists as passed, not copied.
	/// </summary>
	private List<int> symbol;

	private int unfull;

	private string useItemId;

	private int gainRateID;

	private List<SGainRateData> gainRateDatas;

	public int getUnfull()
	{
		return unfull;
	}

	public void setUnfull(int unfull)
	{
		this.unfull = unfull;
	}

	public List<int> getSymbol()
	{
		return symbol;
	}

	public void setSymbol(List<int> symbol)
	{
		this.symbol = symbol;
	}

	public int getErrorCode()
	{
		return errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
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
