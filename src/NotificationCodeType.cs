/// <summary>
/// 帳號服務回應的錯誤碼 (與 MessageErrorCode 相同, 1 為成功)
/// </summary>
public enum NotificationCodeType
{
    NCT_SUCCESS = 1,
}
