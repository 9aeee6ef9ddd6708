/// <summary>
/// 公用的SlotResponse定義
/// </summary>
public interface ISlotGameLeaveResponse
{
    /// <summary>
    /// Hall type and error code each have a getter and setter; the error code pair matches
    /// IResultMessageBase.
    /// </summary>
    string getHalltype();
    void setHalltype(string halltype);
    int  getErrorCode();
    void setErrorCode(int errorCode);
}
