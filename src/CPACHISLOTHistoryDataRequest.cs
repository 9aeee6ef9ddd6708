/// <summary>
/// Declares no members, so an instance holds no data of its own.
/// </summary>
public class CPACHISLOTHistoryDataRequest
{
}
