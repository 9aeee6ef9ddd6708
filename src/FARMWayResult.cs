/// <summary>
/// Empty class with no members declared in it.
/// </summary>
public class FARMWayResult
{
}
