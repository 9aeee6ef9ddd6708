/// <summary>
/// No members are declared here; the class is empty.
/// </summary>
public class FARMBonusInfos
{
}
