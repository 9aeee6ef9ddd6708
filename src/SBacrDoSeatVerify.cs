/// <summary>
/// Seat-verify reply; DoSeatVerify treats an errorCode of 1 as success.
/// </summary>
public class SBacrDoSeatVerify
{
    public int errorCode;
}
