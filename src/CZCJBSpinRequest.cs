/// <summary>
/// Holds the bet count, option object and itemSn string for a spin request; each setter stores its
/// value unchanged, with no range or null checks.
/// </summary>
public class CZCJBSpinRequest : SlotBasicGameMessageRequest {
	private string itemSn;
	private int betcount;
	private ZCJBOption option;
	public int getBetcount() {
		return betcount;
	}
	public void setBetcount(int betcount) {
		this.betcount = betcount;
	}
	public ZCJBOption getOption() {
		return option;
	}
	public void setOption(ZCJBOption option) {
		this.option = option;
	}
    public void setItemSn(string itemSn) {
        this.itemSn = itemSn;
    }
}
