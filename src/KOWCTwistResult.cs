using System.Collections.Generic;

/// <summary>
/// Twist result: a total score and a list of int twist values.
/// </summary>
public class KOWCTwistResult
{
	public int totalscroe;

	public List<int> twist;
}
