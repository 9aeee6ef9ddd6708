using System;

/// <summary>
/// One bank log row. The gold amounts are strings, so parse them before any arithmetic.
/// </summary>
public class SSimpleBankLog
{
	public long eventDate;
	
	public int changeWay;
	
	public long belongsDate;

	public String downlineName;
	
	public String bankGoldAfterChange;
	
	public String bankGoldChangeValue;

	public SSimpleBankLog ()
	{
	}
}
