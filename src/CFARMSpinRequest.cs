/// <summary>
/// Adds a bet count, an itemSn and a FARMOption to SlotBasicGameMessageRequest; betcount and option
/// can be read back, itemSn has only a setter.
/// </summary>
public class CFARMSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;
    private string itemSn;
    private FARMOption option;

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

    public FARMOption getOption()
    {
        return option;
    }

    public void setOption(FARMOption option)
    {
        this.option = option;
    }
}
