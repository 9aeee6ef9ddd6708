/// <summary>
/// Adds one itemSn string, behind a get/set pair, to SlotBasicGameMessageRequest.
/// </summary>
public class CSlotCommonUseGameCardRequest : SlotBasicGameMessageRequest
{
	private string itemSn;

	public string getItemSn()
	{
		return itemSn;
	}

	public void setItemSn(string itemSn)
	{
		this.itemSn = itemSn;
	}
}
