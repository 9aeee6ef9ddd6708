/// <summary>
/// Carries an int reward type and an order ID string for a daily roulette reward request.
/// </summary>
public class CRewardDailyRouletteRequest
{
	private int type;

	private string orderID;

	public int getType()
	{
		return type;
	}

	public void setType(int type)
	{
		this.type = type;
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
