/// <summary>
/// Phone country calling codes; the number is what the player platform receives as country_code.
/// </summary>
public enum CountryCode
{
    US = 1,
    MY = 60,
    ID = 62,
    SG = 65,
    JP = 81,
    CN = 86,
    HK = 852,
    MO = 853,
    TW = 886,
}
