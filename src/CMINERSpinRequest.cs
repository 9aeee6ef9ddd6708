/// <summary>
/// Spin request that adds a bet count, an itemSn string and a MINEROption to the slot base request,
/// each behind a get and set pair with no checks.
/// </summary>
public class CMINERSpinRequest : SlotBasicGameMessageRequest
{
	private int betcount;

	private string itemSn;

	private MINEROption option;

	public int getBetcount()
	{
		return betcount;
	}

	public void setBetcount(int betcount)
	{
		this.betcount = betcount;
	}

	public string getItemSn()
	{
		return itemSn;
	}

	public void setItemSn(string itemSn)
	{
		this.itemSn = itemSn;
	}
	public MINEROption getOption()
	{
		return option;
	}

	public void setOption(MINEROption option)
	{
		this.option = option;
	}
}
