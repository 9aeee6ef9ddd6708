/*
 * Carries one spin's result: an error code, the jackpot, the symbol, bomb and mystery screens, the
 * line and bonus results, the score as text, the unfilled counter and a history record. The shared
 * interfaces read from these fields: IScreen splits screensymbol into five columns,
 * ISpinResponseHistory wraps history and unfullCount as one-item lists, and ILine reads the line
 * score. Unlike BOXINGBonusData, getLine returns line exactly as sent, without remapping.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using static BoxingGameMain;

public class SBOXINGSpinResponse : IResultMessageBase, ISpinResponse, IScreen, ISpinResponseHistory, IMystery, IBomb, ILine
{
	private int errorCode; //錯誤訊息
	
	//**** 正常 ****//
	private BOXINGBingoJackPot jackpot;//jackpot連線
	
	/// <summary>
	/// The three screens start as empty lists, so their getters return non-null unless a setter
	/// passes null.
	/// </summary>
	private List<int> screensymbol = new List<int>();//盤面圖示
	private List<int> bombScreen = new List<int>();//炸彈盤面
	private List<int> mysteryScreen = new List<int>();//Mystery盤面
	private BOXINGLineResult line; //Bingo連線
	private BOXINGBonusResult bouns;//小遊戲觸發
	private string score; //得分
	private int unfullCount;//小寶未滿計數
	private BOXINGDayHistory history; //個人紀錄

	public int getErrorCode() {
		return errorCode;
	}

	public void setErrorCode(int errorCode) {
		this.errorCode = errorCode;
	}

	public BOXINGBingoJackPot getJackpot() {
		return jackpot;
	}

	public void setJackpot(BOXINGBingoJackPot jackpot) {
		this.jackpot = jackpot;
	}

	public List<int> getScreensymbol() {
		return screensymbol;
	}

	public void setScreensymbol(List<int> screensymbol) {
		this.screensymbol = screensymbol;
	}

	public List<int> getBombScreen() {
		return bombScreen;
	}

	public void setBombScreen(List<int> bombScreen) {
		this.bombScreen = bombScreen;
	}

	public List<int> getMysteryScreen() {
		return mysteryScreen;
	}

	public void setMysteryScreen(List<int> mysteryScreen) {
		this.mysteryScreen = mysteryScreen;
	}

	public BOXINGLineResult getLine() {
		return line;
	}

	public void setLine(BOXINGLineResult line) {
		this.line = line;
	}

	public BOXINGBonusResult getBouns() {
		return bouns;
	}

	public void setBouns(BOXINGBonusResult bouns) {
		this.bouns = bouns;
	}

	public string getScore() {
		return score;
	}

	public void setScore(string score) {
		this.score = score;
	}

	public int getUnfullCount() {
		return unfullCount;
	}

	public void setUnfullCount(int unfullCount) {
		this.unfullCount = unfullCount;
	}

	public BOXINGDayHistory getHistory() {
		return history;
	}

	public void setHistory(BOXINGDayHistory history) {
		this.history = history;
	}

	void ISpinResponse.setErrorCode(int code) {
		setErrorCode(code);
	}

	int ISpinResponse.getErrorCode() {
		return getErrorCode();
	}

	Stack<int>[] IScreen.getScreen()
    {
        int[] order = { 00, 00, 00, 
            01, 01, 01,
            02, 02, 02, 02,
            03, 03, 03, 03,
            04, 04, 04, 04, 04 };

        // Keys appear in order 0 to 4, so no Reverse is needed: result[0] holds positions 0 to 2
        // and result[4] holds 14 to 18, and each Stack has its column's last value on top. A
        // screensymbol longer than 19 entries indexes past order and throws.
        var result = screensymbol.
            Select((x, i) => new ms<int, int>(i, x)).
            GroupBy(x => order[x.Index]).
            Select(x => new Stack<int>(x.Select(v => v.Value).ToArray())).
            ToArray();
        return result;
	}

	IList ISpinResponseHistory.getHistory()
    {
        // Wraps the single history record; the list holds null if no history was set.
        return new List<BOXINGDayHistory>() { history };
    }

	List<int> ISpinResponseHistory.getUnopen()
    {
        // unfullCount becomes the single unopened count.
        return new List<int>() { unfullCount };
    }

	int ILine.getScore()
    {
        // Throws if line was never set.
        return line.totalscore;
    }
}
