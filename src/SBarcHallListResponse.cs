/*
 * Table-list reply read by GetTableList: options for each table, plus user counts, result
 * histories and minimum bets keyed by hall type, and an error code.
 */
using System.Collections.Generic;

public class BacrTableOption
{
    public bool isTrial;
    public string halltype;
    /// <summary>
    /// maxUser copies BACR_MAX_USER when each option is created, so changing the static afterwards
    /// affects only options made later.
    /// </summary>
    public int maxUser = BACR_MAX_USER;

    public static int BACR_MAX_USER = 100;
}
public class DMBasicTableUser
{
    private long seattime;
    private string nickName;
    private string guid;
    private int usertype;
    private bool isTrial;
    private string halltype;
    private bool isVerify;
}
public class SBarcHallListResponse
{
    public int errorCode;
    public List<BacrTableOption> tables;
    public Dictionary<string, int> tableUserCount;
    public Dictionary<string, List<BacrGameResult>> gameResult;
    public Dictionary<string, int> minBetValueMap;
}
