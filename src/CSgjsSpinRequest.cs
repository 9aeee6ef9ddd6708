/// <summary>
/// Spin request that holds a bet count, an SGJSOfflineSpinOption and an itemSn string, each stored
/// exactly as its setter receives it.
/// </summary>
public class CSgjsSpinRequest : SlotBasicGameMessageRequest
{
	private int betCount;

	/// <summary>
	/// Read and written only through getOfflineOption and setOfflineOption, and null until set.
	/// </summary>
	private SGJSOfflineSpinOption option;

	private string itemSn;

	public CSgjsSpinRequest()
	{
	}

	public int getBetCount()
	{
		return betCount;
	}

	public void setBetCount(int betCount)
	{
		this.betCount = betCount;
	}

	public SGJSOfflineSpinOption getOfflineOption()
	{
		return option;
	}

	public void setOfflineOption(SGJSOfflineSpinOption offlineOption)
	{
		option = offlineOption;
	}

	public string getItemSn()
	{
		return itemSn;
	}

	public void setItemSn(string itemSn)
	{
		this.itemSn = itemSn;
	}
}
