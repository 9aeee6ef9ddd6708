/// <summary>
/// Spin request that adds a bet count, a KOWCOption settings object and an item serial string to
/// the shared base request fields.
/// </summary>
public class CKOWCSpinRequest : SlotBasicGameMessageRequest
{
	private int betcount;

	private KOWCOption option;

	private string itemSn;

	public int getBetcount()
	{
		return betcount;
	}

	public void setBetcount(int betcount)
	{
		this.betcount = betcount;
	}

	public KOWCOption getOption()
	{
		return option;
	}

	public void setOption(KOWCOption option)
	{
		this.option = option;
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
