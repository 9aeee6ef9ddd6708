/// <summary>
/// Classifies bank balance changes by sign: ADD_ members hold positive values and SUB_ members
/// negative ones, with gaps between value ranges. Each carries a tagged string, mostly a numeric
/// code and in a few members plain text. No member is 0, so default(BankMoneyChangeWayType) matches
/// no name.
/// </summary>
public enum BankMoneyChangeWayType
{
    [StringValueAttribute("增加測試")]
    ADD_TEST                         = 1,
    [StringValueAttribute("1308006")]
    ADD_INVITE_FRIEND_COMMISSION     = 2,
    [StringValueAttribute("1308001")]
    ADD_BANK_DEPOSIT                 = 10,
    [StringValueAttribute("60200640")]
    ADD_BANK_LUCKY_LOTTERY           = 11,
    [StringValueAttribute("1308003")]
    ADD_MONTHLY_FEE_FIRST_PAY        = 20,
    [StringValueAttribute("1308004")]
    ADD_MONTHLY_FEE_DAILY_PAY        = 21,
    [StringValueAttribute("1308005")]
    ADD_UPLINE_INVITE_REWARD         = 22,
    [StringValueAttribute("1308007")]
    ADD_HONBO                        = 30,
    [StringValueAttribute("1308008")]
    ADD_CUSTOM_HONBO                 = 31,
    [StringValueAttribute("1308009")]
    ADD_UNDRAW_HONBOMONEY            = 32,
    [StringValueAttribute("1308015")]
    ADD_FROM_GMTOOL                  = 33,
    [StringValueAttribute("1308071")]
    ADD_BACARRAT_SCORE               = 34,
    [StringValueAttribute("百家樂活動連勝得分")]
    ADD_BACARRAT_ACTIVITY_COMBO_SCORE= 35,
    [StringValueAttribute("60200130")]
    ADD_WEEKLY_FEE_FIRST_PAY         = 36,
    [StringValueAttribute("60200131")]
    ADD_WEEKLY_FEE_DAILY_PAY         = 37,
    /// <summary>
    /// SUB_TEST mirrors ADD_TEST, -1 against 1.
    /// </summary>
    [StringValueAttribute("減少測試")]
    SUB_TEST                         = -1,
    [StringValueAttribute("1308002")]
    SUB_BANK_GET_CASH                = -10,
    /// <summary>
    /// SUB_FROM_GMTOOL is the negation of ADD_FROM_GMTOOL, -33 against 33.
    /// </summary>
    [StringValueAttribute("1308016")]
    SUB_FROM_GMTOOL                  = -33
}
