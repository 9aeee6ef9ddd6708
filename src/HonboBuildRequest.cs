/// <summary>
/// An empty honbo build request type with no fields or members.
/// </summary>
public class HonboBuildRequest
{
}
