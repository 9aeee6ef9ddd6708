/// <summary>
/// A single history record with public fields.
/// </summary>
public class MGDHHistoryPK
{
    public bool isbig;
    public int paiID;
    public bool iswin;
}
