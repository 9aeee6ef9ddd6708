/// <summary>
/// Carries the serial number of the mission whose reward is requested.
/// </summary>
public class CGetDailyMissionRewardMessage
{
    private int missionSN;

    public int getMissionSN() {
        return missionSN;
    }

    public void setMissionSN(int missionSN) {
        this.missionSN = missionSN;
    }
}
