/// <summary>
/// One bonus round entry: its type code and its round count.
/// </summary>
public class PACHISLOTRBRound
{
    private int type;
    private int rounds;

    public int getType()
    {
        return type;
    }

    public int getRounds()
    {
        return rounds;
    }
}
