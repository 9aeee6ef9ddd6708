/// <summary>
/// Pairs a hall type with a jackpot amount; the amount is kept as a string, so callers must parse
/// it before doing arithmetic.
/// </summary>
public class GameJackPotMoney
{
    private string halltype;

    private string jackpot;

    public string getHalltype()
    {
        return halltype;
    }

    public void setHalltype(string halltype)
    {
        this.halltype = halltype;
    }

    public string getJackpot()
    {
        return jackpot;
    }

    public void setJackpot(string jackpot)
    {
        this.jackpot = jackpot;
    }

}
