/// <summary>
/// The seat the player sits at (or is returning to), whatever the game.
/// </summary>
public class UniformSeatData
{
    private string halltype;

    private int machineid;

    private string seatId;

    public void setHalltype(string halltype)
    {
        this.halltype = halltype;
    }

    public int getMachineid()
    {
        return machineid;
    }

    public void setMachineid(int machineid)
    {
        this.machineid = machineid;
    }

    public string getSeatId()
    {
        return seatId;
    }

    public void setSeatId(string seatId)
    {
        this.seatId = seatId;
    }
}
