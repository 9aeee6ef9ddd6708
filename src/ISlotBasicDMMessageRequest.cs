/// <summary>
/// 公用的SlotRequest定義
/// </summary>
public interface ISlotBasicDMMessageRequest
{
    /// <summary>
    /// Hall type, game name and seat id each come as a string getter and setter pair, so an
    /// implementer carries all three.
    /// </summary>
    string getHalltype();
    void setHalltype(string halltype);
    string getGamename();
    void setGamename(string gamename);
    string getSeatid();
    void setSeatid(string seatid);
}
