/// <summary>
/// Zone login error codes: zone missing is 0, zone full is 5.
/// </summary>
public class LoginZoneError
{
    public const int ZONE_NOT_EXIST = 0;
    public const int ZONE_IN_FULL_STATE = 5;
}
