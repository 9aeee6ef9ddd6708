using System;

/// <summary>

/// Protocol Message implementation of CMAGICSpin extends <see cref="CPost"/>
/// for Hibernate and for other usage
/// </summary>

[Serializable]
public class CMAGICSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;      //押注次數
    /// <summary>
    /// Carries the auto-play limits and flags inherited from SlotOptionBase.
    /// </summary>
    private MAGICOption option;          //遊戲設定值
    /// <summary>
    /// Has a setter but no getter, so the value is only set here and sent on.
    /// </summary>
    private string itemSn;          //辨別是否為道具遊戲

    public CMAGICSpinRequest() { }
    public void setItemSn(string itemSn)
    {
        this.itemSn = itemSn;
    }

    public int getBetcount()
    {
        return betcount;
    }

    public void setBetcount(int betcount)
    {
        this.betcount = betcount;
    }


    public MAGICOption getOption()
    {
        return option;
    }

    public void setOption(MAGICOption option)
    {
        this.option = option;
    }
}
