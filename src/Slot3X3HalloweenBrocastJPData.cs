/// <summary>
/// Public string fields for a hall type, an icon type and a money amount kept as text.
/// </summary>
public class Slot3X3HalloweenBrocastJPData
{
    public string halltype;
    public string icontype;
    public string money;

    public Slot3X3HalloweenBrocastJPData()
    {
    }
}
