/// <summary>
/// Integer ids for player attributes, running from 1 to 34. The numbering has gaps: it jumps from 8
/// to 16 and skips 17, 20, 21, 24 and 25, so any new id must be checked against every listed value.
/// </summary>
public class PlayerAttributeType
{
    public const int GOLD_COIN = 1;
    public const int TRIAL_COIN = 2;
    public const int LUCKY_COIN = 3;
    public const int LEVEL = 4;
    public const int VIP = 5;
    public const int SILENT_EXPIRE_TIME = 6;
    public const int NAME = 7;
    public const int TOTAL_EXP = 8;
    public const int VIP_EXP = 16;
    public const int INVITE_CODE = 18;
    public const int CRYSTAL = 19;
    public const int BAN_TALK_TIME_BY_GMTOOL = 22;    
    public const int AUTHENTICATE = 23;
    public const int EXP_IN_CURRENT_LEVEL = 26;
    public const int EXP_TO_NEXT_LEVEL = 27;
    public const int CARD = 28;
    public const int CASH_CONSUMPTION = 29;
    public const int CASH_CONSUMPTION_RECORD = 30;
    public const int CARD_UPDATE_TIME = 31;
    public const int GOLD_CONSUMPTION = 32;
    public const int GOLD_CONSUMPTION_RECORD = 33;
    public const int DAILY_LOTTERY_CONSUMPTION = 34;
}
