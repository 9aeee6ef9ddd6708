/// <summary>
/// BriraTra result: whether it was a bingo, and the score.
/// </summary>
public class SBriraTraData
{

	private bool isBingo;
	private long briratraScore;

	public SBriraTraData ()
	{
	}

	public bool getBingo ()
	{
		return isBingo;
	}

	public void setBingo (bool isBingo)
	{
		this.isBingo = isBingo;
	}

	public long getBriratraScore ()
	{
		return briratraScore;
	}

	public void setBriratraScore (long briratraScore)
	{
		this.briratraScore = briratraScore;
	}
}
