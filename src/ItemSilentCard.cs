/// <summary>
/// Silent card item wrapping a base item, adding a duration in seconds that starts at zero.
/// </summary>
public class ItemSilentCard :ItemBasic
{
    private int durationSec;
    public ItemSilentCard(ItemBasic basic)
        : base(basic)
    {
    }
    public int getDurationSec()
    {
        return durationSec;
    }
    public void setDurationSec(int durationSec)
    {
        this.durationSec = durationSec;
    }
}
