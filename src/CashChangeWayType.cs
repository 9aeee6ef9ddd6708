/// <summary>
/// Ways the cash (points) balance changes, as the cash log's changeWay; ADD_ members are positive, SUB_ negative.
/// The attribute holds a string table id or plain text.
/// </summary>
public enum CashChangeWayType
{
    [StringValueAttribute("增加測試")]
    ADD_TEST = 1,
    [StringValueAttribute("儲值")]
    ADD_DEPOSIT = 10,
    [StringValueAttribute("GM工具增加")]
    ADD_FROM_GMTOOL = 33,
    [StringValueAttribute("減少測試")]
    SUB_TEST = -1,
    [StringValueAttribute("點數轉遊戲幣")]
    SUB_CHANGE_POINT_TO_GOLD = -10,
    [StringValueAttribute("購買月費")]
    SUB_BUY_FEE = -20,
    [StringValueAttribute("GM工具扣除")]
    SUB_FROM_GMTOOL = -33
}
