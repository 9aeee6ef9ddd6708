/// <summary>
/// Two members, mail = 0 and sms = 1, valued by declaration order.
/// </summary>
public enum PlayerApiType {
    mail,
    sms
}
