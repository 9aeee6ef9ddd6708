/// <summary>
/// Seat data for a player; identifiers such as hall, seat and guid are strings while machine id and
/// state are ints.
/// </summary>
public interface ISeatInfo
{
    /// <summary>
    /// 性別
    /// </summary>
    /// <returns></returns>
    bool IsGender();
    /// <summary>
    /// 暱稱
    /// </summary>
    /// <returns></returns>
    string getNickname();
    /// <summary>
    /// 是否為合作廠商
    /// </summary>
    /// <returns></returns>
    bool IsPartner();
    /// <summary>
    /// 大廳
    /// </summary>
    /// <returns></returns>
    string getHall();
    /// <summary>
    /// 座位
    /// </summary>
    /// <returns></returns>
    string getSeatid();
    /// <summary>
    /// 玩家guid
    /// </summary>
    /// <returns></returns>
    string getGuid();
    /// <summary>
    /// 狀態
    /// </summary>
    /// <returns></returns>
    int getStat();
    /// <summary>
    /// 機台
    /// </summary>
    /// <returns></returns>
    int getMachineid();
    /// <summary>
    /// 是否通過認證
    /// </summary>
    /// <returns></returns>
    bool IsVerify();
    /// <summary>
    /// 獲得WiTsen的編號
    /// </summary>
    /// <returns></returns>
    int getGainRateID();
    /// <summary>
    /// Copy takes another ISeatInfo and fills this one from it.
    /// </summary>
    void Copy(ISeatInfo seatInfo);
}
