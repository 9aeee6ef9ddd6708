/// <summary>
/// An empty custom lucky draw response type with no members.
/// </summary>
public class HonboCustomLuckyDrawResponse
{
}
