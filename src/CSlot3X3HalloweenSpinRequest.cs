/// <summary>
/// Spin request carrying a bet multiplier, an auto-play option, a spin verification key, an auto
/// count and an item serial number; every setter stores its value unchecked, so zero, negative or
/// null values reach the message as given.
/// </summary>
public class CSlot3X3HalloweenSpinRequest : SlotBasicGameMessageRequest
{
    private int betcount;//下注倍數

    private Slot3X3HalloweenMachineOption option;//AUTO 選項

    private string verifykey;//轉動驗證 KEY

    /// <summary>
    /// Values below 1 are not rejected here, so setAutocount(0) is stored as 0.
    /// </summary>
    private int autocount;//Auto, 1:單轉, >1:auto

    private string itemSn;

    public CSlot3X3HalloweenSpinRequest()
    {
    }

    public string getVerifykey()
    {
        return verifykey;
    }

    public void setVerifykey(string verifykey)
    {
        this.verifykey = verifykey;
    }

    public int getAutocount()
    {
        return autocount;
    }

    public void setAutocount(int autocount)
    {
        this.autocount = autocount;
    }

    public Slot3X3HalloweenMachineOption getOption()
    {
        return option;
    }

    public void setOption(Slot3X3HalloweenMachineOption option)
    {
        this.option = option;
    }

    public int getBetcount()
    {
        return betcount;
    }

    public void setBetcount(int betcount)
    {
        this.betcount = betcount;
    }

    public string getItemSn()
    {
        return itemSn;
    }

    public void setItemSn(string itemSn)
    {
        this.itemSn = itemSn;
    }
}
