/// <summary>
/// Adds a bet count, an itemSn, a PACHISLOTOption, an int selectBonusType and a bool betWaySuccess
/// to SlotBasicGameMessageRequest. Each is set through its own setter, and this class has no
/// getters.
/// </summary>
public class CPACHISLOTSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;
    private string itemSn;
    private PACHISLOTOption option;
    private int selectBonusType;
    private bool betWaySuccess;

    public void setBetcount(int betcount)
    {
        this.betcount = betcount;
    }

    public void setItemSn(string itemSn)
    {
        this.itemSn = itemSn;
    }

    public void setOption(PACHISLOTOption option)
    {
        this.option = option;
    }

    public void setSelectBonusType(int selectBonusType)
    {
        this.selectBonusType = selectBonusType;
    }

    public void setBetWaySuccess(bool betWaySuccess)
    {
        this.betWaySuccess = betWaySuccess;
    }
}
