/// <summary>
/// An empty type with no fields or methods of its own.
/// </summary>
public class HOLMESScatter
{
}
