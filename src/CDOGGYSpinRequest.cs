/*
 * Carries a spin request's parameters on top of the shared slot request base: a bet count, an item
 * serial string and a game option object. Each is stored in a private field and set and read
 * through a plain accessor pair.
 */
using System;

public class CDOGGYSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;
    private String itemSn;
    private DOGGYOption option;

    public CDOGGYSpinRequest()
        : base()
    {

    }
    public int getBetcount()
    {
        return betcount;
    }
    public void setBetcount(int betcount)
    {
        this.betcount = betcount;
    }
    public String getItemSn()
    {
        return itemSn;
    }
    public void setItemSn(String itemSn)
    {
        this.itemSn = itemSn;
    }

    public DOGGYOption getOption()
    {
        return option;
    }
    public void setOption(DOGGYOption option)
    {
        this.option = option;
    }
}
