/// <summary>
/// Read-only data for one pachislot bonus: type, bet way, total gain and two flags. Rounds arrives
/// as a string, not a number, and nothing in the class sets any field.
/// </summary>
public class PACHISLOTBonusData
{
    private int bonusType;
    private int betWay;
    private string rounds;
    private int totalGain;
    private bool isYiGLian;
    private bool isFinalRound;

    public int getBonusType()
    {
        return bonusType;
    }

    public int getBetWay()
    {
        return betWay;
    }

    public string getRounds()
    {
        return rounds;
    }

    public int getTotalGain()
    {
        return totalGain;
    }

    public bool getisYiGLian()
    {
        return isYiGLian;
    }

    public bool getisFinalRound()
    {
        return isFinalRound;
    }
}
