/// <summary>
/// A bonus trigger, made of a symbol id, a count and an int event type. The fields are public, with
/// matching getters and setters.
/// </summary>
public class SGBonusGameTriggerInfo
{
	public string symbolId;

	public int count;

	public int eventType;

	public SGBonusGameTriggerInfo()
	{
	}

	public string getSymbolId()
	{
		return symbolId;
	}

	public void setSymbolId(string symbolId)
	{
		this.symbolId = symbolId;
	}

	public int getEventType()
	{
		return eventType;
	}

	public void setEventType(int eventType)
	{
		this.eventType = eventType;
	}

	public int getCount()
	{
		return count;
	}

	public void setCount(int count)
	{
		this.count = count;
	}
}
