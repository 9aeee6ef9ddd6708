/// <summary>
/// Carries one public integer, totalscore, which stays 0 until assigned.
/// </summary>
public class WARSHIPLineResult
{
    public int totalscore;
}
