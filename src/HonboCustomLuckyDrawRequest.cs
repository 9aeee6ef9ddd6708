/// <summary>
/// An empty custom lucky draw request type with no members.
/// </summary>
public class HonboCustomLuckyDrawRequest
{
}
