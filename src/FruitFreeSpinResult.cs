/*
 * Free-spin summary: the spin count, the multiplier, the total score and each spin's result. count
 * and mul have getters only, so nothing in this class assigns them, while totalscore and spinlist
 * can be replaced.
 */
using System.Collections.Generic;

public class FruitFreeSpinResult
{
    private int count;
    private int mul;
    /// <summary>
    /// Held as a string, not as a number.
    /// </summary>
    private string totalscore;
    private List<FruitFeverGameList> spinlist;

    public int getCount()
    {
        return count;
    }

    public int getMul()
    {
        return mul;
    }

    public string getTotalscore()
    {
        return totalscore;
    }

    public void setTotalscore(string totalscore)
    {
        this.totalscore = totalscore;
    }

    public List<FruitFeverGameList> getSpinlist()
    {
        return spinlist;
    }

    public void setSpinlist(List<FruitFeverGameList> spinlist)
    {
        this.spinlist = spinlist;
    }
}
