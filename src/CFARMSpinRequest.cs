public class CFARMSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;
    private string itemSn;
    private FARMOption option;

    public void setBetcount(int betcount)
    {
        this.betcount = betcount;
    }

    public void setItemSn(string itemSn)
    {
        this.itemSn = itemSn;
    }

    public void setOption(FARMOption option)
    {
        this.option = option;
    }
}
