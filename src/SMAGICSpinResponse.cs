/*
 * Spin result holding the line result, a score string, screen symbols, bonus, jackpot, an unfull
 * count and one day history. For ISpinResponseHistory it wraps that history and the unfull count
 * each in a new one-element list.
 */
using System.Collections;
using System.Collections.Generic;

public class SMAGICSpinResponse : IResultMessageBase, ISpinResponseHistory
{

	private MAGICLineResult line;

	private string score;
	/// <summary>
	/// Starts empty, so getScreensymbol is non-null unless setScreensymbol is given null.
	/// </summary>
	private List<int> screensymbol = new List<int>();

	private int unfullCount;
	private MAGICBounsResult bouns;

	private MAGICBingoJackPot jackpot;

	private MAGICDayHistory history;
	private int errorCode;
	/// <summary>
	/// Builds a new list on each call; with no history it holds one null entry, not zero entries.
	/// </summary>
	public IList getHistory()
	{
		return new List<MAGICDayHistory> { history };
	}

	/// <summary>
	/// For unfullCount 3 this gives [3].
	/// </summary>
	public List<int> getUnopen()
	{
		return new List<int> { unfullCount };
	}
	public MAGICBingoJackPot getJackpot()
	{
		return jackpot;
	}

	public void setJackpot(MAGICBingoJackPot jackpot)
	{
		this.jackpot = jackpot;
	}
	public MAGICBounsResult getBouns()
	{
		return bouns;
	}

	public void setBouns(MAGICBounsResult bouns)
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
	public string getScore()
	{
		return score;
	}

	public void setScore(string score)
	{
		this.score = score;
	}
	public MAGICLineResult getLine()
	{
		return line;
	}

	public void setLine(MAGICLineResult line)
	{
		this.line = line;
	}
}
