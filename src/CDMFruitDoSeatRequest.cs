/*
 * Seat request message that adds a gain-rate id and a quick-enter flag to the base request. The
 * DoSeat coroutine sets the gain-rate id through IGainRateID.
 */
using UnityEngine;

public class CDMFruitDoSeatRequest : SlotBasicDMMessageRequest, IQuickEnterSeat, IGainRateID
{
    private int gainRateID;
    private bool quickEnterSeat;

    public bool isQuickEnterSeat()
    {
        return quickEnterSeat;
    }

    public void setQuickEnterSeat(bool quickEnterSeat)
    {
        this.quickEnterSeat = quickEnterSeat;
    }
    public int getGainRateID()
    {
        return gainRateID;
    }

    public void setGainRateID(int gainRateID)
    {
        this.gainRateID = gainRateID;
    }
}
;
