/// <summary>
/// It declares no members, so an instance carries nothing beyond what object gives.
/// </summary>
public class ZCJBWayResult
{
}
