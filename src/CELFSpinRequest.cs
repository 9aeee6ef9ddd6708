/// <summary>
/// Adds a bet count, an itemSn and an ELFOption to SlotBasicGameMessageRequest; betcount and option
/// have getters, itemSn only a setter.
/// </summary>
public class CELFSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;
    private string itemSn;
    private ELFOption option;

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

    public ELFOption getOption()
    {
        return option;
    }

    public void setOption(ELFOption option)
    {
        this.option = option;
    }
}
