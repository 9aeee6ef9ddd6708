/// <summary>
/// Game log entry that extends GameLogInfo with the obtained item, the bet item's ID and an int
/// change value, each in a private field behind a getter and setter with no checks.
/// </summary>
public class ItemTypeGameLogInfo : GameLogInfo
{
	private SSimpleItem item;  //獲得的牌Type
	
	private string betItemId;        //下注的ItemID  
	
	private int betItemChangeValue;              //獲得值
	
	
	
	public SSimpleItem getItem()
	{
		return item;
	}
	
	public void setItem(SSimpleItem item)
	{
		this.item = item;
	}
	
	public string getBetItemId()
	{
		return betItemId;
	}
	
	public void setBetItemId(string betItemId)
	{
		this.betItemId = betItemId;
	}
	
	public int getBetItemChangeValue()
	{
		return betItemChangeValue;
	}
	
	public void setBetItemChangeValue(int betItemChangeValue)
	{
		this.betItemChangeValue = betItemChangeValue;
	}
}
