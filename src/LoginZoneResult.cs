/// <summary>
/// Named int result codes that a zone login reply is compared against.
/// </summary>
public class LoginZoneResult
{
    public const int SUCCESS = 0;
    public const int VERIFY_INFO_ERROR = 1;
    public const int PLAYER_DATA_NOT_FOUND = 2;

}
