/*
 * One fruit spin's result as private fields with get and set pairs: the board symbols, score,
 * score types, lines, granules, bell and cherry tallies, jackpot data, the free-spin result and
 * the unfull count. full, belllist, cherrylist, minjpmoney and unfullCount have getters only, so
 * nothing in this class sets them. Setters store the reference they get as is. The data nests:
 * freespin holds a list of FruitFeverGameList, and each of those holds another FruitSpinScoreData.
 */
using System.Collections.Generic;

public class FruitSpinScoreData
{
    private List<int> symbol;
    /// <summary>
    /// The total score is a string, like totalscore in FruitFreeSpinResult.
    /// </summary>
    private string score;
    private List<int> scoretype;
    private List<FruitLineInfo> line;
    private List<FruitGranuleInfo> granule;
    /// <summary>
    /// A single granule for the full board, kept apart from the granule list; it has no setter.
    /// </summary>
    private FruitGranuleInfo full;
    private int bell;
    private int cherry;
    /// <summary>
    /// Bell and cherry details come as strings, beside the int tallies bell and cherry.
    /// </summary>
    private List<string> belllist;
    private List<string> cherrylist;
    private FruitMinJPInfo minJP;
    /// <summary>
    /// An int amount, apart from minJP, which holds its amount as a string.
    /// </summary>
    private int minjpmoney;
    /// <summary>
    /// Null-able nested result; each spin inside it carries its own FruitSpinScoreData.
    /// </summary>
    private FruitFreeSpinResult freespin;
    /// <summary>
    /// Read-only here, like full and minjpmoney.
    /// </summary>
    private int unfullCount;

    public List<int> getSymbol()
    {
        return symbol;
    }

    public void setSymbol(List<int> symbol)
    {
        this.symbol = symbol;
    }

    public string getScore()
    {
        return score;
    }

    public void setScore(string score)
    {
        this.score = score;
    }

    public List<int> getScoretype()
    {
        return scoretype;
    }

    public void setScoretype(List<int> scoretype)
    {
        this.scoretype = scoretype;
    }

    public List<FruitLineInfo> getLine()
    {
        return line;
    }

    public void setLine(List<FruitLineInfo> line)
    {
        this.line = line;
    }

    public List<FruitGranuleInfo> getGranule()
    {
        return granule;
    }

    public void setGranule(List<FruitGranuleInfo> granule)
    {
        this.granule = granule;
    }

    public FruitGranuleInfo getFull()
    {
        return full;
    }

    public int getBell()
    {
        return bell;
    }

    public void setBell(int bell)
    {
        this.bell = bell;
    }

    public int getCherry()
    {
        return cherry;
    }

    public void setCherry(int cherry)
    {
        this.cherry = cherry;
    }

    public List<string> getBelllist()
    {
        return belllist;
    }

    public List<string> getCherrylist()
    {
        return cherrylist;
    }

    public FruitMinJPInfo getMinJP()
    {
        return minJP;
    }

    public void setMinJP(FruitMinJPInfo minJP)
    {
        this.minJP = minJP;
    }

    public int getMinjpmoney()
    {
        return minjpmoney;
    }

    public FruitFreeSpinResult getFreespin()
    {
        return freespin;
    }

    public void setFreespin(FruitFreeSpinResult freespin)
    {
        this.freespin = freespin;
    }

    public int getUnfullCount()
    {
        return unfullCount;
    }
}
