/// <summary>
/// Empty class; it holds no data or behaviour.
/// </summary>
public class PACHISLOTDayHistory
{
}
