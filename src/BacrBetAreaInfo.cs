/// <summary>
/// Holds an x, y position plus a byte scale; the position tables in Bacr_DataBase set only x and y.
/// </summary>
public class BacrBetAreaInfo
{
    public float x;
    public float y;
    public byte scale;
}
