/// <summary>
/// A bulletin's content with its start time, held as a long.
/// </summary>
public class ForciblyBulletinInfo
{
    public string content;
    public long startTime;
}
