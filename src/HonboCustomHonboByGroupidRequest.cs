/// <summary>
/// An empty request type for a custom honbo by group id.
/// </summary>
public class HonboCustomHonboByGroupidRequest
{
}
