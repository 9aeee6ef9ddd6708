/// <summary>
/// An empty response type for a custom honbo by group id.
/// </summary>
public class HonboCustomHonboByGroupidResponse
{
}
