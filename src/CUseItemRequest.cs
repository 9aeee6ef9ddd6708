/// <summary>
/// Names the item to use by useItemSn and the player it targets by name.
/// </summary>
public class CUseItemRequest
{
	private string useItemSn;

	private string targetPlayerName;

	/// <summary>
	/// Both fields start as empty strings, so getTargetPlayerName returns "" rather than null when
	/// no target is set.
	/// </summary>
	public CUseItemRequest()
	{
		this.useItemSn = string.Empty;
		this.targetPlayerName = string.Empty;
	}

	/// <summary>
	/// Passes values through as given, so null arguments are kept.
	/// </summary>
	public CUseItemRequest(string itemSn, string targetName)
	{
		this.useItemSn = itemSn;
		this.targetPlayerName = targetName;
	}

	public string getUseItemSn()
	{
		return useItemSn;
	}

	public void setUseItemSn(string useItemSn)
	{
		this.useItemSn = useItemSn;
	}

	public string getTargetPlayerName()
	{
		return targetPlayerName;
	}

	public void setTargetPlayerName(string targetPlayerName)
	{
		this.targetPlayerName = targetPlayerName;
	}
}
