/// <summary>
/// Adds a bet count, an itemSn and a MONSTEROption to SlotBasicGameMessageRequest, each with a
/// setter and no getter.
/// </summary>
public class CMONSTERSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;
    private string itemSn;
    private MONSTEROption option;

    public void setBetcount(int betcount)
    {
        this.betcount = betcount;
    }

    public void setItemSn(string itemSn)
    {
        this.itemSn = itemSn;
    }

    public void setOption(MONSTEROption option)
    {
        this.option = option;
    }
}
