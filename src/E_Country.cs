/// <summary>
/// Countries with explicit numeric values, each tagged with a StringValue locale string; names,
/// values and strings match E_Language member for member.
/// </summary>
public enum E_Country
{
    [StringValue("zh_TW")] TRADITIONAL_CHINESE = 41,
    [StringValue("zh_CN")] SIMPLIFIED_CHINESE = 40,
    [StringValue("en_US")] ENGLISH = 10,
    [StringValue("ja_JP")] JAPAN = 22,
    [StringValue("ko_KR")] KOREA = 23,
    [StringValue("ID")] INDONESIA = 20,
}
