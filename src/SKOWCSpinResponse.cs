using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Spin reply with jackpot, line, scatter, way, twist and bonus results, a score string, an unfull
/// count, the day's history and the screen symbols. For ISpinResponseHistory it wraps the single
/// history and the unfull count into one-element lists.
/// </summary>
public class SKOWCSpinResponse : ISpinResponseHistory
{
	private BingoJackPot jackpot;

	private List<BingoLine> line;

	private List<BingoScatter> scatter;

	private KOWCWayResult way;

	private KOWCTwistResult twist;

	/// <summary>
	/// Score is text; parse it before doing arithmetic.
	/// </summary>
	private string score;

	private int unfullCount;

	private KOWCBounsResult bouns;

	private KOWCDayHistory history;

	private int errorCode;

	/// <summary>
	/// Starts as an empty list, so getScreensymbol returns non-null until a setter passes null.
	/// </summary>
	private List<int> screensymbol = new List<int>();

	public IList getHistory()
	{
		// Yields [null] when no history was set, never an empty list.
		return new List<KOWCDayHistory> { history };
	}

	public List<int> getUnopen()
	{
		// unfullCount 2 gives [2]; a fresh list is built on each call.
		return new List<int> { unfullCount };
	}

	public KOWCBounsResult getBouns()
	{
		return bouns;
	}

	public void setBouns(KOWCBounsResult bouns)
	{
		this.bouns = bouns;
	}

	public int getUnfullCount()
	{
		return unfullCount;
	}

	public void setUnfullCount(int unfullCount)
	{
		this.unfullCount = unfullCount;
	}

	public List<int> getScreensymbol()
	{
		return screensymbol;
	}

	public void setScreensymbol(List<int> screensymbol)
	{
		this.screensymbol = screensymbol;
	}

	public int getErrorCode()
	{
		return errorCode;
	}

	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}

	public BingoJackPot getJackpot()
	{
		return jackpot;
	}

	public void setJackpot(BingoJackPot jackpot)
	{
		this.jackpot = jackpot;
	}

	public List<BingoLine> getLine()
	{
		return line;
	}

	public void setLine(List<BingoLine> line)
	{
		this.line = line;
	}

	public List<BingoScatter> getScatter()
	{
		return scatter;
	}

	public void setScatter(List<BingoScatter> scatter)
	{
		this.scatter = scatter;
	}

	public KOWCWayResult getWay()
	{
		return way;
	}

	public void setWay(KOWCWayResult way)
	{
		this.way = way;
	}

	public KOWCTwistResult getTwist()
	{
		return twist;
	}

	public void setTwist(KOWCTwistResult twist)
	{
		this.twist = twist;
	}

	public string getScore()
	{
		return score;
	}

	public void setScore(string score)
	{
		this.score = score;
	}
}
