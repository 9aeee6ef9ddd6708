/// <summary>
/// Spin settings held as three long amounts, an int round count and four flags, each behind its own
/// accessor pair. Nothing links the values, so no setter keeps stopMinMoney below stopMaxMoney or
/// rejects a negative round.
/// </summary>
public class KOWCOption
{
	private long stopMaxMoney;

	private long stopMinMoney;

	private bool stopJP;

	private int round;

	private long bigScoreMoney;

	private bool isOfflinespin;

	private bool isfastStop;

	private bool isbounsgame;

	/// <summary>
	/// Flag getters are named unevenly (getIsbounsgame, IsfastStop, isStopJP, IsOfflinespin), so
	/// look each one up by name rather than by pattern.
	/// </summary>
	public bool getIsbounsgame()
	{
		return isbounsgame;
	}

	public void setIsbounsgame(bool isbounsgame)
	{
		this.isbounsgame = isbounsgame;
	}

	public bool IsfastStop()
	{
		return isfastStop;
	}

	public void setIsfastStop(bool isfastStop)
	{
		this.isfastStop = isfastStop;
	}

	public long getStopMaxMoney()
	{
		return stopMaxMoney;
	}

	public void setStopMaxMoney(long stopMaxMoney)
	{
		this.stopMaxMoney = stopMaxMoney;
	}

	public long getStopMinMoney()
	{
		return stopMinMoney;
	}

	public void setStopMinMoney(long stopMinMoney)
	{
		this.stopMinMoney = stopMinMoney;
	}

	public bool isStopJP()
	{
		return stopJP;
	}

	public void setStopJP(bool stopJP)
	{
		this.stopJP = stopJP;
	}

	public int getRound()
	{
		return round;
	}

	public void setRound(int round)
	{
		this.round = round;
	}

	public long getBigScoreMoney()
	{
		return bigScoreMoney;
	}

	public void setBigScoreMoney(long bigScoreMoney)
	{
		this.bigScoreMoney = bigScoreMoney;
	}

	public bool IsOfflinespin()
	{
		return isOfflinespin;
	}

	public void setOfflinespin(bool isOfflinespin)
	{
		this.isOfflinespin = isOfflinespin;
	}
}
