/// <summary>
/// PACHISLOT seat verify reply: extends the base reply with a bet count, the current scene, a last
/// show value, bonus data and an rb history, each exposed through a getter only.
/// </summary>
public class SPACHISLOTDoSeatVerifyResponse : SlotGameDoSeatVerifyResponse
{
    private int betCount;
    private int currentScene;
    private int lastShow;
    private PACHISLOTBonusData bonusData;
    private PACHISLOTRBHistory rbHistory;

    public int getBetCount()
    {
        return betCount;
    }

    public int getCurrentScene()
    {
        return currentScene;
    }

    public int getLastShow()
    {
        return lastShow;
    }

    public PACHISLOTBonusData getBonusData()
    {
        return bonusData;
    }

    public PACHISLOTRBHistory getRbHistory()
    {
        return rbHistory;
    }
}
