using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Spin reply bundling the screen symbols, way, scatter and bonus results, score text, wheel bet
/// money, unfull count and the day's history. Several interfaces read the same fields in other
/// shapes: GetResult queues the symbols, getUnopen and getUnfull both come from unfullCount, and
/// the history is wrapped into a list.
/// </summary>
public class SHUNTERSpinResponse : HunterGameMain.ISpinResponse, ISlot.IGetRessultQueue, ISlot.IGetScore, IErrorCode, ISpinResponseHistory, ISlot.IGetWheelBetMoney, ISlot.IGetUnfull
{
	private int errorCode;

	private List<int> screensymbol;

	private List<int> wheelBetMoney;

	private HUNTERWayResult way;

	private HUNTERScatterResult scatter;

	private HUNTERBonusResult bouns;

	/// <summary>
	/// Held as a string; parse it before any arithmetic.
	/// </summary>
	private string score;

	private int unfullCount;

	private HUNTERDayHistory history;

	public HUNTERBonusResult getBouns()
	{
		return bouns;
	}

	public void setBouns(HUNTERBonusResult bouns)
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

	public HUNTERWayResult getWay()
	{
		return way;
	}

	public void setWay(HUNTERWayResult way)
	{
		this.way = way;
	}

	public string getScore()
	{
		return score;
	}

	public void setScore(string score)
	{
		this.score = score;
	}

	public HUNTERDayHistory getHistory()
	{
		return history;
	}

	public void setHistory(HUNTERDayHistory history)
	{
		this.history = history;
	}

	public HUNTERScatterResult getScatter()
	{
		return scatter;
	}

	public void setScatter(HUNTERScatterResult scatter)
	{
		this.scatter = scatter;
	}

	public List<int> getWheelBetMoney()
	{
		return wheelBetMoney;
	}

	public void setWheelBetMoney(List<int> wheelBetMoney)
	{
		this.wheelBetMoney = wheelBetMoney;
	}

	public Queue<int> GetResult()
	{
		// Copies screensymbol into a new queue, so dequeuing leaves the list unchanged;
		// screensymbol must be set first.
		return new Queue<int>(screensymbol);
	}

	IList ISpinResponseHistory.getHistory()
	{
		// Always a one-element list, even when history is null, giving [null].
		return new List<HUNTERDayHistory> { history };
	}

	public List<int> getUnopen()
	{
		// Wraps the count as the single entry: unfullCount 4 gives [4].
		return new List<int> { unfullCount };
	}

	public int getUnfull()
	{
		return unfullCount;
	}
}
