/// <summary>
/// Type byte of a purchase list entry: 0 buys gold, 1 and 3 go to the exchange page, 5 are deposit missions.
/// </summary>
public enum ePurchaseDataListType : byte
{
    PAY_GOLD = 0,
    EVENT_OFFICIAL_WEB_PIC = 1,
    EXCHANGE_VOUCHER = 3,
    DEPOSIT_MISSION = 5,
}
