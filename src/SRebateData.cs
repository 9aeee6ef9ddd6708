/// <summary>
/// One rebate entry in public fields; rebateCoins is a string, type an int.
/// </summary>
public class SRebateData
{
	public string rebateCoins;

	public string downloadId;

	public int type;

	public long belongsDate;

	public SRebateData ()
	{
	}
}
