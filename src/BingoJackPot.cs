/// <summary>
/// Jackpot outcome carried as public fields: type, blast flag and score.
/// </summary>
public class BingoJackPot
{
	public int type;

	public bool isblast;

	public int jpscore;
}
