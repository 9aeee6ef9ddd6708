using System.Collections.Generic;
using System.Text;

/// <summary>
/// Way result list plus a total score, with a ToString that joins each way's text with semicolons.
/// </summary>
public class LNSNWayResult
{
	public List<LNSNBingoWay> way;

	public int totalscore;

	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		foreach (LNSNBingoWay item in way)
		{
			stringBuilder.Append(item.ToString());
			stringBuilder.Append(";");
		}
		// No ways means nothing was appended, so the result is empty.
		if (stringBuilder.Length == 0)
		{
			return string.Empty;
		}
		// Cuts the trailing separator: two ways give "A;B;", trimmed to "A;B".
		return stringBuilder.ToString(0, stringBuilder.Length - 1);
	}
}
