/// <summary>
/// Adds a bet count, an itemSn, a HUNTEROption and an int spinWheelType to
/// SlotBasicGameMessageRequest. All four are set through setters, and none has a getter in this
/// class.
/// </summary>
public class CHUNTERSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;
    private string itemSn;
    private HUNTEROption option;
    private int spinWheelType;

    public void setBetcount(int betcount)
    {
        this.betcount = betcount;
    }

    public void setItemSn(string itemSn)
    {
        this.itemSn = itemSn;
    }

    public void setOption(HUNTEROption option)
    {
        this.option = option;
    }

    public void setSpinWheelType(int spinWheelType)
    {
        this.spinWheelType = spinWheelType;
    }
}
