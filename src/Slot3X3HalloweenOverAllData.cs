/// <summary>
/// Public-field record of a bingo type, an icon type and a score kept as a string; the
/// three-argument constructor copies them in order.
/// </summary>
public class Slot3X3HalloweenOverAllData
{
    public string bingotype;
    public string icontype;
    public string score;

    public Slot3X3HalloweenOverAllData()
    {
    }

    public Slot3X3HalloweenOverAllData(string sBingoType, string sIconType, string sScore)
    {
        this.bingotype = sBingoType;
        this.icontype = sIconType;
        this.score = sScore;

    }
}
