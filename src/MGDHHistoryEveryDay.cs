/// <summary>
/// Per-day history record with public fields, read and written directly.
/// </summary>
public class MGDHHistoryEveryDay
{
public string time;
public int inMgStack;
public long totalbet;
public long score;
public int round;

}
