public class CFruitSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;
    private string itemSn;
    private FruitOption option;

    public void setBetcount(int betcount)
    {
        this.betcount = betcount;
    }

    public void setItemSn(string itemSn)
    {
        this.itemSn = itemSn;
    }

    public void setOption(FruitOption option)
    {
        this.option = option;
    }
}
