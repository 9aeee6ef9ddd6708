/// <summary>
/// Payout table entry with public fields, plus views of the pay rate as an int and the payout type
/// as an enum.
/// </summary>
public class SlotRegularPayoutInfo
{
	public string symbolId;

	public int countType;

	public int count;

	public string payRate;

	public int payoutType;

	public SlotRegularPayoutInfo()
	{
	}

	/// <summary>
	/// Parses payRate as an int; text such as "1.5", or null, yields 0.
	/// </summary>
	public int getPayRateint()
	{
		int.TryParse(payRate, out var result);
		return result;
	}

	public SlotPayoutType getPayoutType()
	{
		return (SlotPayoutType)payoutType;
	}
}
