/// <summary>
/// One scoring line: its line number and its score, kept in socre.
/// </summary>
public class FruitLineInfo
{
    public int line;
    public int socre;
}
