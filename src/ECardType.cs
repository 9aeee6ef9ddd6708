/// <summary>
/// The fee card a BankBuyFeeRequest buys.
/// </summary>
public enum ECardType
{
    MONTHLY_CARD = 1,
    WEEKLY_CARD = 2,
}
