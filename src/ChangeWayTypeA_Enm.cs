/// <summary>
/// Which change-way enum a log's changeWay belongs to (StringTable_AMFConfig.GetChangeWayDesc).
/// </summary>
public enum ChangeWayTypeA_Enm : byte
{
    BnakMoney = 1,
    Cash = 2,
    Exp = 3,
}
