/// <summary>
/// Pairs an int coin type with a long value, so amounts beyond int range fit.
/// </summary>
public class CoinInfo
{
	private int coinType;

	private long value;

	public int getCoinType()
	{
		return coinType;
	}

	public void setCoinType(int coinType)
	{
		this.coinType = coinType;
	}

	public long getValue()
	{
		return value;
	}

	public void setValue(long value)
	{
		this.value = value;
	}
}
