/// <summary>
/// Exposes a verify code and a simple player record, each through a getter with no matching setter.
/// </summary>
public class SAccountCharacterLoginResponse
{
    private string verifyCode;
    private SSimplePlayer sPlayer;

    public string getVerifyCode()
    {
        return verifyCode;
    }

    public SSimplePlayer getSPlayer()
    {
        return sPlayer;
    }
}
