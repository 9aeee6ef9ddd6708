/// <summary>
/// Adds a bet count, an itemSn and a FruitOption to SlotBasicGameMessageRequest; betcount and
/// option can be read back, itemSn has only a setter.
/// </summary>
public class CFruitSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;
    private string itemSn;
    private FruitOption option;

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

    public FruitOption getOption()
    {
        return option;
    }

    public void setOption(FruitOption option)
    {
        this.option = option;
    }
}
