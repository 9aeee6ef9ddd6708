/*
 * Serializable spin result holding screen symbols, way, bonus, jackpot and scatter data, and
 * history fields adapted to ISpinResponseHistory.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SBALLSpinResponse : ISpinResponseHistory
{
	public List<int> getUnopen()
	{
		// Wraps unfullCount in a new one-element list on each call; getHistory likewise wraps
		// history, even when history is null.
		return new List<int>
		{
			this.unfullCount
		};
	}

	public System.Collections.IList getHistory()
	{
		return new List<BALLDayHistory>
		{
			this.history
		};
	}

	public List<int> bigwild = new List<int>();

	public List<int> screensymbol = new List<int>();

	public BALLWayResult way;

	public string score;

	public int unfullCount;

	public BALLBounsResult bouns;

	public BALLBingoJackPot jackpot;

	public BALLScatterResult scatter;

	public int errorCode;

	public BALLDayHistory history;
}
