/// <summary>
/// Declares nothing; an empty type with no fields or methods.
/// </summary>
public class FARMBonusResult
{
}
