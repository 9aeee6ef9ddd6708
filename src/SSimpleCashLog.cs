/*
 * Cash log entry in public fields: cash amounts are longs, gold amounts strings, plus a change way
 * code and a remark.
 */
using System;

public class SSimpleCashLog
{
	public long eventDate;

	public long cashAfterChange;

	public long cashChangeValue;

	public String goldAfterChange;

	public String goldChangeValue;

	public int changeWay;

	public String remark;

	public SSimpleCashLog ()
	{
	}
}
