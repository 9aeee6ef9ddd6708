/// <summary>
/// Adds a bet count, an itemSn and a YZWZOption to SlotBasicGameMessageRequest, each with a setter
/// and no getter.
/// </summary>
public class CYZWZSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;
    private string itemSn;
    private YZWZOption option;

    public void setBetcount(int betcount)
    {
        this.betcount = betcount;
    }

    public void setItemSn(string itemSn)
    {
        this.itemSn = itemSn;
    }

    public void setOption(YZWZOption option)
    {
        this.option = option;
    }
}
