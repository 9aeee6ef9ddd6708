/// <summary>
/// Adds a bet count, an itemSn and a HOLMESOption to SlotBasicGameMessageRequest; betcount and
/// option can be read back, itemSn has only a setter.
/// </summary>
public class CHOLMESSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;
    private string itemSn;
    private HOLMESOption option;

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

    public HOLMESOption getOption()
    {
        return option;
    }

    public void setOption(HOLMESOption option)
    {
        this.option = option;
    }
}
