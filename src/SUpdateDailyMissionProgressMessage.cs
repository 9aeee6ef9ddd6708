/*
 * Carries daily missions keyed by int, the same map type SMonthDailyMissionDataMessage holds; the
 * map is kept by reference.
 */
using System.Collections.Generic;

public class SUpdateDailyMissionProgressMessage
{
	private Dictionary<int, SimpleMissionData> dailyMissions;

	public SUpdateDailyMissionProgressMessage ()
	{
	}

	public Dictionary<int, SimpleMissionData> getDailyMissions ()
	{

		return dailyMissions; 
	}

	public void setDailyMissions (Dictionary<int, SimpleMissionData> dailyMissions)
	{
		this.dailyMissions = dailyMissions; 
	}
}
