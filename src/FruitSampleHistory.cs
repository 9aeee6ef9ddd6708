/// <summary>
/// An empty class; it declares nothing.
/// </summary>
public class FruitSampleHistory
{
}
