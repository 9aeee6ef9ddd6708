/// <summary>
/// Adds a bet count, an itemSn and a WUKONGOption to SlotBasicGameMessageRequest; betcount and
/// option can be read back, itemSn has only a setter.
/// </summary>
public class CWUKONGSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;
    private string itemSn;
    private WUKONGOption option;

    public int getBetcount()
    {
        return betcount;
    }

    public void setBetcount(int betcount)
    {
        this.betcount = betcount;
    }

    public void setItemSn(string itemSn)
    {
        this.itemSn = itemSn;
    }

    public WUKONGOption getOption()
    {
        return option;
    }

    public void setOption(WUKONGOption option)
    {
        this.option = option;
    }
}
