/// <summary>
/// Auto-spin stop conditions sent with a spin request. It is built either field by field or from
/// SGAutoPlayData settings.
/// </summary>
public class SGJSOfflineSpinOption
{
	public int autoSpinCount;

	public int curSpinCount;

	public long coinLowLimit;

	public long coinHighLimit;

	public long scoreLimitPerSpin;

	public bool openJackport;

	private bool openBonus;

	public SGJSOfflineSpinOption()
	{
	}

	public SGJSOfflineSpinOption(int autoSpinCount, int curSpinCount, long coinLowLimit, long coinHighLimit, long scoreLimitPerSpin, bool openJackport, bool openBonus)
	{
		this.autoSpinCount = autoSpinCount;
		this.curSpinCount = curSpinCount;
		this.coinLowLimit = coinLowLimit;
		this.coinHighLimit = coinHighLimit;
		this.scoreLimitPerSpin = scoreLimitPerSpin;
		this.openJackport = openJackport;
		this.openBonus = openBonus;
	}

	public SGJSOfflineSpinOption(SGAutoPlayData data)
	{
		// A play count of int.MaxValue is sent as -1; any other count passes through unchanged.
		autoSpinCount = ((data.playcount != int.MaxValue) ? data.playcount : (-1));
		// The total minus SangoController.Instance.AutoplayCount, e.g. 50 - 20 = 30. With a -1
		// total the result goes negative whenever AutoplayCount is positive.
		curSpinCount = autoSpinCount - SangoController.Instance.AutoplayCount;
		// Each limit is 0 when its toggle is off and the configured value otherwise.
		coinLowLimit = (data.isCoinLess ? data.valueCoinLess : 0);
		coinHighLimit = (data.isCoinOver ? data.valueCoinOver : 0);
		scoreLimitPerSpin = (data.isScoreover ? data.valueScoreover : 0);
		openJackport = data.isJPWinStop;
		openBonus = data.isBonousOrFreestop;
	}
}
