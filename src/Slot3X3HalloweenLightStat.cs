/// <summary>
/// Pairs an integer light type with a boolean state; the empty constructor gives type 0 and false.
/// </summary>
public class Slot3X3HalloweenLightStat
{
    public int lightType;
    public bool stat;

    public Slot3X3HalloweenLightStat()
    {
    }

    public Slot3X3HalloweenLightStat(int iLightType, bool bStat)
    {
        lightType = iLightType;
        stat = bStat;
    }
}
