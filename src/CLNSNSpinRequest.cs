/// <summary>
/// Spin request adding a bet count, LNSNOption settings and an item serial to the base fields.
/// </summary>
public class CLNSNSpinRequest : SlotBasicGameMessageRequest
{
	private int betcount;

	private LNSNOption option;

	private string itemSn;

	public int getBetcount()
	{
		return betcount;
	}

	public void setBetcount(int betcount)
	{
		this.betcount = betcount;
	}

	public LNSNOption getOption()
	{
		return option;
	}

	public void setOption(LNSNOption option)
	{
		this.option = option;
	}

	public void setItemSn(string itemSn)
	{
		this.itemSn = itemSn;
	}

	/// <summary>
	/// Lists seat id, bet count and hall type on separate lines, then the option's numbered lines;
	/// option must be non-null here.
	/// </summary>
	public override string ToString()
	{
		return "SeatID: " + getSeatid() + "\nBetCount: " + betcount + "\nHallType: " + getHalltype() + "\nLNSNOption: \n" + option.ToString();
	}
}
