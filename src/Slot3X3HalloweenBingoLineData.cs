/// <summary>
/// Public-field record of one bingo line's score, line, bingo type and double-color effect. The
/// five-argument constructor copies its arguments in order, and the empty constructor leaves 0,
/// null and false.
/// </summary>
public class Slot3X3HalloweenBingoLineData
{
    public int score;//分數
    public string line;//線條
    public string bingotype;//Bingo類型
    public bool hasdouble;//是否有雙色特效
    public int doubleIcon;//雙色特效 type

    public Slot3X3HalloweenBingoLineData()
    {
    }

    public Slot3X3HalloweenBingoLineData(int iScore, string sLine, string sBingoType, bool bHadDouble, int iDoubleIcon)
    {
        this.score = iScore;
        this.line = sLine;
        this.bingotype = sBingoType;
        this.hasdouble = bHadDouble;
        this.doubleIcon = iDoubleIcon;
    }
}
