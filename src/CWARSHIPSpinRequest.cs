/*
 * Carries the parameters of one spin request (a bet count, a list of bet frame indexes, an item
 * serial string and a chosen option), each kept in a private field behind a get/set pair that
 * stores or returns the value unchanged.
 */
using System.Collections.Generic;

public class CWARSHIPSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;
    /// <summary>
    /// Starts as an empty list, so getBetFrameIDXs returns a list rather than null until
    /// setBetFrameIDXs replaces it.
    /// </summary>
    private List<int> betFrameIDXs = new List<int>();
    private string itemSn;
    //押注項
    private WARSHIPOption option;

    public CWARSHIPSpinRequest() { }

    public int getBetcount()
    {
        return betcount;
    }

    public void setBetcount(int betcount)
    {
        this.betcount = betcount;
    }

    public List<int> getBetFrameIDXs()
    {
        return betFrameIDXs;
    }

    public void setBetFrameIDXs(List<int> betFrameIDXs)
    {
        this.betFrameIDXs = betFrameIDXs;
    }

    public string getItemSn()
    {
        return itemSn;
    }

    public void setItemSn(string itemSn)
    {
        this.itemSn = itemSn;
    }

    public WARSHIPOption getOption()
    {
        return option;
    }

    public void setOption(WARSHIPOption option)
    {
        this.option = option;
    }

    

}
