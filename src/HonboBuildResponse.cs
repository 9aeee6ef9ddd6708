/// <summary>
/// An empty honbo build response type with no fields or members.
/// </summary>
public class HonboBuildResponse
{
}
