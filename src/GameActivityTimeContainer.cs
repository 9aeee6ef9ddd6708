/// <summary>
/// Plain holder for two long values, from and to, each with a getter and setter.
/// </summary>
public class GameActivityTimeContainer
{
	private long from;

	private long to;

	public long getFrom()
	{
		return from;
	}
	
	public void setFrom( long from )
	{
		this.from = from;
	}
	
	public long getTo()
	{
		return to;
	}
	
	public void setTo( long to )
	{
		this.to = to;
	}
}
