/*
 * Holds one commission-rate row, made of a range id, a begin level, an end level and a float rate.
 * The values are set through the four-argument constructor or the setters and read back through
 * the matching getters.
 */
using AMF;

public class CommissionRateInfo
{
    private int rangeId;
    private int lvBeg;
    private int lvEnd;
    private float comRate;

    /// <summary>
    /// Leaves all four values at zero until the setters fill them.
    /// </summary>
    public CommissionRateInfo()
    { }

    public CommissionRateInfo(int a_rangeId, int a_lvBeg, int a_lvEnd, float a_comRate)
    {
        rangeId = a_rangeId;
        lvBeg = a_lvBeg;
        lvEnd = a_lvEnd;
        comRate = a_comRate;
    }

    public int getRangeId()
    {
        return rangeId;
    }

    public void setRangeId(int rangeId)
    {
        this.rangeId = rangeId;
    }

    public int getLvBeg()
    {
        return lvBeg;
    }

    public void setLvBeg(int lvBeg)
    {
        this.lvBeg = lvBeg;
    }

    public int getLvEnd()
    {
        return lvEnd;
    }

    public void setLvEnd(int lvEnd)
    {
        this.lvEnd = lvEnd;
    }

    public float getComRate()
    {
        return comRate;
    }

    public void setComRate(float comRate)
    {
        this.comRate = comRate;
    }
}
