/// <summary>
/// Character login request with the character GUID and recontoken; the empty constructor leaves
/// both unset.
/// </summary>
public class CAccountCharacterLoginRequest
{
	// 角色Guid
	public GUID playerGuid;

	public string recontoken;

    public CAccountCharacterLoginRequest()
    {
    }

    public CAccountCharacterLoginRequest(GUID a_playerGuid, string a_recontoken)
    {
        playerGuid = a_playerGuid;
        recontoken = a_recontoken;
    }
}
