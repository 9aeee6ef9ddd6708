/// <summary>
/// Adds a bet count, an itemSn and an XMASOption to SlotBasicGameMessageRequest, each with a setter
/// and no getter.
/// </summary>
public class CXMASSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;
    private string itemSn;
    private XMASOption option;

    public void setBetcount(int betcount)
    {
        this.betcount = betcount;
    }

    public void setItemSn(string itemSn)
    {
        this.itemSn = itemSn;
    }

    public void setOption(XMASOption option)
    {
        this.option = option;
    }
}
