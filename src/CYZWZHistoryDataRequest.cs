/// <summary>
/// Declares no fields or members of its own.
/// </summary>
public class CYZWZHistoryDataRequest
{
}
