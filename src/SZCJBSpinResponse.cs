/*
 * Holds one spin's result: screen symbols, way wins, bonus, jackpot, a score string, an unfull
 * count and a single day history. The history-style getters wrap single values in lists so the
 * result can be read like a history response.
 */
using System.Collections.Generic;

public class SZCJBSpinResponse : ISpinResponseHistory {
	private ZCJBWayResult way;
	private string score;
	private int unfullCount;
    private ZCJBDayHistory history;
	/// <summary>
	/// Starts as an empty list, so getScreensymbol returns a non-null list until setScreensymbol
	/// replaces it.
	/// </summary>
	private List<int> screensymbol = new List<int>(); //string类型在json解析给_value赋值不成功
	private ZCJBBounsResult bouns;
	private ZCJBBingoJackPot jackpot;
	private int errorCode;

	public List<int> getUnopen() {
		// Builds a new one-element list on each call; for example, an unfullCount of 7 gives [7].
		return new List<int>{unfullCount};
	}
    public System.Collections.IList getHistory()
	{
		// Returns a new one-element list on each call; if history was never assigned, that one
		// element is null and the list is not empty.
		return new List<ZCJBDayHistory>{history};
	}

	public ZCJBBingoJackPot getJackpot() {
		return jackpot;
	}
	public void setJackpot(ZCJBBingoJackPot jackpot) {
		this.jackpot = jackpot;
	}

	public ZCJBBounsResult getBouns() {
		return bouns;
	}

	public void setBouns(ZCJBBounsResult bouns) {
		this.bouns = bouns;
	}

	public int getUnfullCount() {
		return unfullCount;
	}
	public void setUnfullCount(int unfullCount) {
		this.unfullCount = unfullCount;
	}
	public List<int> getScreensymbol() {
		return screensymbol;
	}
	public void setScreensymbol(List<int> screensymbol) {
		this.screensymbol = screensymbol;
	}
	public int getErrorCode() {
		return errorCode;
	}
	public void setErrorCode(int errorCode) {
		this.errorCode = errorCode;
	}

	public ZCJBWayResult getWay() {
		return way;
	}

    public void setWay(ZCJBWayResult way) {
		this.way = way;
	}

	public string getScore() {
		return score;
	}

	public void setScore(string score) {
		this.score = score;
	}
}
