/*
 * Holds a month and daily mission status message: check-in counts, month rewards and daily
 * missions keyed by int, a reward-times code, a start time, an open flag, and reset counts and
 * cost. Every field is private and moves only through its get/set pair, which store and return
 * values unchanged, so the two dictionaries are shared with the caller by reference rather than
 * copied.
 */
using System.Collections.Generic;

public class SMonthDailyMissionDataMessage
{
	private int errorCode;
	private int monthCheckCount;
	private int availableMonthCheck;
	private int monthTotalCheck;

	/// <summary>
	/// Both dictionaries stay null until their setters run, since the constructor leaves every
	/// field at its default.
	/// </summary>
	private Dictionary<int, SimpleRewardData> monthRewards;
	private Dictionary<int, SimpleMissionData> dailyMissions;

	/// <summary>
	/// The field accepts any int; only the codes in the note are described, and before
	/// setRewardTimes is called it reads as 0.
	/// </summary>
	private int rewardTimes;//0每月登录领取，1签到领奖励，2只有任务，但没有完成领取条件，3首次完成全部任务，完全没有领取任何东西，且存在已完成的任务

	private long startTime;

	private bool isMissionOpen;

	private int resetAvailableTimes;

	private int resetCost;

	private int resetTotalTimes;

	public SMonthDailyMissionDataMessage ()
	{
	}

	public int getMonthCheckCount ()
	{

		return monthCheckCount; 
	}

	public void setMonthCheckCount (int monthCheckCount)
	{
		this.monthCheckCount = monthCheckCount; 
	}


	public Dictionary<int, SimpleRewardData> getMonthRewards ()
	{
		return monthRewards; 
	}

	public void setMonthRewards (Dictionary<int, SimpleRewardData> monthRewards)
	{
		this.monthRewards = monthRewards; 
	}

	public Dictionary<int, SimpleMissionData> getDailyMissions ()
	{

		return dailyMissions; 
	}

	public void setDailyMissions (Dictionary<int, SimpleMissionData> dailyMissions)
	{
		this.dailyMissions = dailyMissions; 
	}

	public int getMonthTotalCheck ()
	{
		return monthTotalCheck; 
	}

	public void setMonthTotalCheck (int monthTotalCheck)
	{
		this.monthTotalCheck = monthTotalCheck; 
	}

	public int getRewardTimes ()
	{
		return rewardTimes; 
	}

	public void setRewardTimes (int rewardTimes)
	{
		this.rewardTimes = rewardTimes; 
	}

	public int getErrorCode ()
	{
		return errorCode; 
	}

	public void setErrorCode (int errorCode)
	{
		this.errorCode = errorCode; 
	}

	public int getAvailableMonthCheck ()
	{
		return availableMonthCheck; 
	}

	public void setAvailableMonthCheck (int availableMonthCheck)
	{
		this.availableMonthCheck = availableMonthCheck; 
	}

	public long getStartTime ()
	{
		return startTime; 
	}

	public void setStartTime (long startTime)
	{
		this.startTime = startTime; 
	}

	/// <summary>
	/// The getter is named getisMissionOpen while the setter is setMissionOpen; the flag defaults
	/// to false.
	/// </summary>
	public bool getisMissionOpen ()
	{
		return isMissionOpen; 
	}

	public void setMissionOpen (bool isMissionOpen)
	{
		this.isMissionOpen = isMissionOpen; 
	}

	public int getResetAvailableTimes ()
	{
		return resetAvailableTimes; 
	}

	public void setResetAvailableTimes (int resetAvailableTimes)
	{
		this.resetAvailableTimes = resetAvailableTimes; 
	}

	public int getResetCost ()
	{
		return resetCost; 
	}

	public void setResetCost (int resetCost)
	{
		this.resetCost = resetCost; 
	}

	public int getResetTotalTimes ()
	{
		return resetTotalTimes; 
	}

	public void setResetTotalTimes (int resetTotalTimes)
	{
		this.resetTotalTimes = resetTotalTimes; 
	}
}
