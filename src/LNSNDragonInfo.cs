/// <summary>
/// Dragon entry with addsize, wheelidx and the showild flag.
/// </summary>
public class LNSNDragonInfo
{
	public int addsize;

	public int wheelidx;

	public bool showild;
}
