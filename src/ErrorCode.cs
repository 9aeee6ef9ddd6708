/// <summary>
/// Bank exchange codes: the success ones are the string table keys of their success texts (as ActiveDepositAdsUI
/// passes them), the failure one is MessageErrorCode.EXCHANGE_ACTIVITY_NOT_AVAILABLE.
/// </summary>
public enum ErrorCode
{
    EC_BANK_CHANGE_POINT_TO_GOLD_SUCESECC = 21920,
    EC_BANK_MONTHLY_FEE_SUCESECC = 21921,
    EC_BANK_WEEKLY_CARD_SUCESECC = 60200126,
    EC_BANK_EVENT_MONEY_IS_NOT_EXIST_OR_ID_NOT_CORRECT = 210007
}
