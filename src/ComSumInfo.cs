/// <summary>
/// Pairs an int range ID with comSum, which is held as a string rather than a number.
/// </summary>
public class ComSumInfo
{
	private int rangeId;

	private string comSum;

	public int getRangeId()
	{
		return rangeId;
	}

	public void setRangeId(int rangeId)
	{
		this.rangeId = rangeId;
	}

	public string getComSum()
	{
		return comSum;
	}

	public void setComSum(string comSum)
	{
		this.comSum = comSum;
	}
}
