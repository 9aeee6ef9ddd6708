/*
 * Serializable way result holding a list of bomb steps and a total score.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class BALLWayResult
{
	public List<BALLBombResult> bomblist;

	public int totalscore;
}
