/// <summary>
/// Identifies something by three ints, set together and joined into one string for display.
/// </summary>
public class GUID
{
	public int firstId;

	public int secId;

	public int lastId;

	/// <summary>
	/// Needs at least three elements; extra ones are ignored, and fewer throw
	/// IndexOutOfRangeException.
	/// </summary>
	public void SetValueByArray(int[] value)
	{
		this.firstId = value[0];
		this.secId = value[1];
		this.lastId = value[2];
	}

	public void SetValueByGUID(GUID value)
	{
		this.firstId = value.firstId;
		this.secId = value.secId;
		this.lastId = value.lastId;
	}

	public override string ToString()
	{
		// For example, firstId 1, secId 2 and lastId 3 give "1|2|3".
		string result = this.firstId + "|" + this.secId + "|" + this.lastId;
		return result;
	}
}
