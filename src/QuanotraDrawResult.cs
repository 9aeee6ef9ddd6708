/// <summary>
/// One draw result: whether it won a prize and the item, each behind a getter and setter.
/// </summary>
public class QuanotraDrawResult
{
    private bool winPrize;
    private SSimpleItem item;

    public bool isWinPrize()
    {
        return winPrize;
    }

    public void setWinPrize(bool winPrize)
    {
        this.winPrize = winPrize;
    }

    public SSimpleItem getItem()
    {
        return item;
    }

    public void setItem(SSimpleItem item)
    {
        this.item = item;
    }
}
