/// <summary>
/// Six purchase kinds numbered explicitly 0 to 5, in declaration order.
/// </summary>
public enum PurchaseType {
    DEPOSIT = 0,
    EXCHANGE = 1,
    MONTH = 2,
    FREE_EXCHANGE = 3,
    WEEK = 4,
    DEPOSIT_EXCHANGE_BONUS = 5,
}
