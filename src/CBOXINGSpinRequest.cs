/// <summary>
/// Spin request built on SlotBasicGameMessageRequest, carrying a bet count, an item serial string
/// and a BOXINGOption; the accessors store values without checks.
/// </summary>
public class CBOXINGSpinRequest : SlotBasicGameMessageRequest
{
	private int betcount;
	private string itemSn;
	private BOXINGOption option;

	public int getBetcount() {
		return betcount;
	}
	
	public void setBetcount(int betcount) {
		this.betcount = betcount;
	}
	
	public string getItemSn() {
		return itemSn;
	}
	
	public void setItemSn(string itemSn) {
		this.itemSn = itemSn;
	}

	public BOXINGOption getOption() {
		return option;
	}
	
	public void setOption(BOXINGOption option) {
		this.option = option;
	}
}
