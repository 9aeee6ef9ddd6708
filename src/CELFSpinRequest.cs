public class CELFSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;
    private string itemSn;
    private ELFOption option;

    public void setBetcount(int betcount)
    {
        this.betcount = betcount;
    }

    public void setItemSn(string itemSn)
    {
        this.itemSn = itemSn;
    }

    public void setOption(ELFOption option)
    {
        this.option = option;
    }
}
