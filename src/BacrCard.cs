/// <summary>
/// A card given by index, with a reverse flag, as carried in deal messages.
/// </summary>
public class BacrCard
{
    public int index;
    public bool reverse;
}
