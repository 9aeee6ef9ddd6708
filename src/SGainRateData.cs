/// <summary>
/// Carries one gain-rate entry: an id, an open flag, a numerator and denominator pair, a gain rate
/// kept as text, and level and VIP-level limits. Each field has a plain getter and setter. Nothing
/// here divides the numerator by the denominator or checks the limits, so a zero denominator passes
/// through untouched.
/// </summary>
public class SGainRateData
{
    private int id;
    private bool isOpen;
    private int numerator;
    private int denominator;
    private string gainRate;
    private int limitLevel;
    private int limitVIPLevel;
    public SGainRateData(){
    }
    public int getId()
    {
        return id;
    }

    public void setId(int id)
    {
        this.id = id;
    }
    public int getNumerator()
    {
        return numerator;
    }

    public void setNumerator(int numerator)
    {
        this.numerator = numerator;
    }
    public int getDenominator()
    {
        return denominator;
    }

    public void setDenominator(int denominator)
    {
        this.denominator = denominator;
    }

    public string getGainRate()
    {
        return gainRate;
    }

    public void setGainRate(string gainRate)
    {
        this.gainRate = gainRate;
    }
    public int getLimitLevel()
    {
        return limitLevel;
    }

    public void setLimitLevel(int limitLevel)
    {
        this.limitLevel = limitLevel;
    }
    public int getLimitVIPLevel()
    {
        return limitVIPLevel;
    }

    public void setLimitVIPLevel(int limitVIPLevel)
    {
        this.limitVIPLevel = limitVIPLevel;
    }

    /// <summary>
    /// The accessors for isOpen use the spelling GetisOpen and SetisOpen, unlike the lower-case
    /// get/set pairs above, so callers must match it exactly.
    /// </summary>
    public bool GetisOpen()
    {
        return isOpen;
    }

    public void SetisOpen(bool isOpen)
    {
        this.isOpen = isOpen;
    }
}
