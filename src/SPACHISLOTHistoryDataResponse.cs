/// <summary>
/// Empty class: it declares no fields, methods or base type of its own.
/// </summary>
public class SPACHISLOTHistoryDataResponse
{
}
