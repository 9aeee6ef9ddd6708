/// <summary>
/// Exposes an error code and an invite code unlock time, both ints, through getters.
/// </summary>
public class SAccountMessageData
{
    private int errorCode;
    private int inviteCodeUnlockTime;

    public int getErrorCode()
    {
        return errorCode;
    }

    public int getInviteCodeUnlockTime()
    {
        return inviteCodeUnlockTime;
    }
}
