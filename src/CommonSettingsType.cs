/// <summary>
/// Ids of the server's common settings (SUpdateCommonSettingsMessage keys).
/// </summary>
public enum CommonSettingsType
{
    SEND_GIFT_LEVEL = 1,
    SEND_GIFT_MONEY = 2,
    SEND_GIFT_FEE = 3,
}
