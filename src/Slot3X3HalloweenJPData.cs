/// <summary>
/// Public-field jackpot record with a bingo type, an icon type, a score kept as a string and an
/// integer count; the four-argument constructor fills them in order.
/// </summary>
public class Slot3X3HalloweenJPData
{
    public string bingotype;
    public string icontype;
    public string score;
    public int count;

    public Slot3X3HalloweenJPData()
    {
    }

    public Slot3X3HalloweenJPData(string sBingoType, string sIconType, string sScore, int iCount)
    {
        this.bingotype = sBingoType;
        this.icontype = sIconType;
        this.score = sScore;
        this.count = iCount;
    }
}
