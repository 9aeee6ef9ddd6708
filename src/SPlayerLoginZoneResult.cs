/// <summary>
/// Zone login result: an int result code, a server time as a long and the player as an
/// SSimplePlayer, each stored and returned as given; player stays null until setPlayer is called.
/// </summary>
public class SPlayerLoginZoneResult
{
	private int result;

	private long serverTime;

	private SSimplePlayer player;

	public SPlayerLoginZoneResult ()
	{
	}

	public int getResult ()
	{
		return result; 
	}

	public void setResult (int result)
	{
		this.result = result; 
	}

	public SSimplePlayer getPlayer ()
	{
		return player; 
	}

	public void setPlayer (SSimplePlayer player)
	{
		this.player = player; 
	}

	public long getServerTime ()
	{
		return serverTime; 
	}

	public void setServerTime (long serverTime)
	{
		this.serverTime = serverTime; 
	}
}
