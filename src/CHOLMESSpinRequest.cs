public class CHOLMESSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;
    private string itemSn;
    private HOLMESOption option;

    public void setBetcount(int betcount)
    {
        this.betcount = betcount;
    }

    public void setItemSn(string itemSn)
    {
        this.itemSn = itemSn;
    }

    public void setOption(HOLMESOption option)
    {
        this.option = option;
    }
}
