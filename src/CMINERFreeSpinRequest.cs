/// <summary>
/// 真正执行免费游戏请求
/// </summary>
public class CMINERFreeSpinRequest : SlotBasicGameMessageRequest
{
    /// <summary>
    /// Both fields are public and are also wrapped by get and set methods, so either path reads and
    /// writes the same storage.
    /// </summary>
    public int stages;

    public string orderID;

	public int getStages()
	{
		return stages;
	}

	public void setStages(int stages)
	{
		this.stages = stages;
	}

	public string getOrderID()
	{
		return orderID;
	}

	public void setOrderID(string orderID)
	{
		this.orderID = orderID;
	}
}
