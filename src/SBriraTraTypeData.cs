/// <summary>
/// Empty class with no members, so it carries no data of its own.
/// </summary>
public class SBriraTraTypeData
{
}
