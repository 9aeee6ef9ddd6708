/// <summary>
/// Ids of UpdateAttribute entries, named after the UserData field each one sets (numbers from PlayerAttributeType).
/// </summary>
public enum ePlayerAttributeId
{
    /// <summary>
    /// Each member takes its value from the PlayerAttributeType constant named beside it, so
    /// casting a member to int gives that constant's number, while the two names can differ, as
    /// Money does from GOLD_COIN.
    /// </summary>
    Money = PlayerAttributeType.GOLD_COIN,
    TrialCoin = PlayerAttributeType.TRIAL_COIN,
    LuckyCoin = PlayerAttributeType.LUCKY_COIN,
    Level = PlayerAttributeType.LEVEL,
    VIP = PlayerAttributeType.VIP,
    SilentExpireTime = PlayerAttributeType.SILENT_EXPIRE_TIME,
    /// <summary>
    /// NickName here, and Verified and CurrentExp below, go with differently named constants (NAME,
    /// AUTHENTICATE, EXP_IN_CURRENT_LEVEL), so match a member through its constant, not through its
    /// name.
    /// </summary>
    NickName = PlayerAttributeType.NAME,
    TotalExp = PlayerAttributeType.TOTAL_EXP,
    VIPExp = PlayerAttributeType.VIP_EXP,
    InviteCode = PlayerAttributeType.INVITE_CODE,
    Crystal = PlayerAttributeType.CRYSTAL,
    BanTalkTime = PlayerAttributeType.BAN_TALK_TIME_BY_GMTOOL,
    Verified = PlayerAttributeType.AUTHENTICATE,
    CurrentExp = PlayerAttributeType.EXP_IN_CURRENT_LEVEL,
    ToNextLevelExp = PlayerAttributeType.EXP_TO_NEXT_LEVEL,
    Card = PlayerAttributeType.CARD,
    CashConsumption = PlayerAttributeType.CASH_CONSUMPTION,
    CashConsumptionRecord = PlayerAttributeType.CASH_CONSUMPTION_RECORD,
    CardUpdateTime = PlayerAttributeType.CARD_UPDATE_TIME,
    GoldConsumption = PlayerAttributeType.GOLD_CONSUMPTION,
    GoldConsumptionRecord = PlayerAttributeType.GOLD_CONSUMPTION_RECORD,
    DailyLotteryConsumption = PlayerAttributeType.DAILY_LOTTERY_CONSUMPTION,
}
