/// <summary>
/// Public-field record of a type, a string key and an integer odds value.
/// </summary>
public class Slot3X3HalloweenBingoData
{
    public int type;
    public string key;
    public int odds;

    public Slot3X3HalloweenBingoData()
    {
    }
}
