/*
 * Builds a request whose date is a DateTime turned into a long by TimerManager, using
 * LoginConfig.localTimeZone.
 */
using System;
using UnityEngine;

public class DailyExchangeRequest
{
	public long date;

	public static DailyExchangeRequest getData(DateTime time)
	{
		return new DailyExchangeRequest
		{
			date = TimerManager.instance.transLongTime(time, LoginConfig.localTimeZone, 10000)
		};
	}
}
