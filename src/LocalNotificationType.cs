/// <summary>
/// Local notification types with explicit int values; both members carry the same StringValue
/// message text and differ only in value.
/// </summary>
public enum LocalNotificationType
{
    [StringValue("Event rebut amplop lucky dimulai sekarang! Ambil segera setelah login!")] RedMoneyPreview10Mins = 210210000,//遊戲開紅包封前10分鐘
    [StringValue("Event rebut amplop lucky dimulai sekarang! Ambil segera setelah login!")] RedMoneyPreview10Mins_1 = 230120000,//遊戲開紅包封前10分鐘
}
