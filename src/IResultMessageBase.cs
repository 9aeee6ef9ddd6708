/// <summary>
/// Get and set contract for an int error code on a result message.
/// </summary>
public interface IResultMessageBase
{
    void setErrorCode(int errorCode);
    int  getErrorCode();
}
