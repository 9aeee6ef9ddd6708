/// <summary>
/// A rune of a bonus result, read through its type and value getters.
/// </summary>
public class MONSTERRune
{
    private int type;
    private int value;

    public int getType()
    {
        return type;
    }

    public int getValue()
    {
        return value;
    }
}
