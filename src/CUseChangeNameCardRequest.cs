/// <summary>
/// Pairs an itemSn with a name string, each behind a plain get/set pair.
/// </summary>
public class CUseChangeNameCardRequest
{
	private string itemSn;

	private string name;

	public string getItemSn()
	{
		return itemSn;
	}

	public void setItemSn(string itemSn)
	{
		this.itemSn = itemSn;
	}

	public string getName()
	{
		return name;
	}

	public void setName(string name)
	{
		this.name = name;
	}
}
