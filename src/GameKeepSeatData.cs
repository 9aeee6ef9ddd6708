/// <summary>
/// 子遊戲保留座位時紀錄的資料
/// </summary>
public class GameKeepSeatData
{
    /// <summary>
    /// modelDB 的ID, 紀錄保留的MODEL
    /// </summary>
    private string modeldbid;

    /// <summary>
    /// 是否是離線保留的
    /// </summary>
    private bool isofflinekeep;

    /// <summary>
    /// 機台 ID(SDM 給APP)
    /// </summary>
    private int machineid;

    /// <summary>
    /// 座位 ID
    /// </summary>
    private string seatid;

    /// <summary>
    /// 遊戲名稱
    /// </summary>
    private string gameName;

    /// <summary>
    /// 保留 HALL
    /// </summary>
    private string halltype;

    /// <summary>
    /// 保留超時時間
    /// </summary>
    private long timeout;

    /// <summary>
    /// 保留時的MachineStat
    /// </summary>
    private int machinestat;

    /// <summary>
    /// Every accessor below reads or writes one field as-is; none of them validate, so null IDs, a
    /// zero machine ID or a timeout already passed go through unchanged.
    /// </summary>
    public int getMachinestat()
    {
        return machinestat;
    }

    public void setMachinestat(int machinestat)
    {
        this.machinestat = machinestat;
    }

    public string getModeldbid()
    {
        return modeldbid;
    }

    public void setModeldbid(string modeldbid)
    {
        this.modeldbid = modeldbid;
    }

    /// <summary>
    /// Returns false until setIsofflinekeep(true) is called, because a bool field starts as false.
    /// </summary>
    public bool isIsofflinekeep()
    {
        return isofflinekeep;
    }

    public void setIsofflinekeep(bool isofflinekeep)
    {
        this.isofflinekeep = isofflinekeep;
    }

    /// <summary>
    /// The timeout is a long whose unit this class does not fix; it reads 0 until set.
    /// </summary>
    public long getTimeout()
    {
        return timeout;
    }

    public void setTimeout(long timeout)
    {
        this.timeout = timeout;
    }

    /// <summary>
    /// The machine ID starts at 0, so a reader cannot tell an unset ID from machine 0 here.
    /// </summary>
    public int getMachineid()
    {
        return machineid;
    }

    public void setMachineid(int machineid)
    {
        this.machineid = machineid;
    }

    public string getSeatid()
    {
        return seatid;
    }

    public void setSeatid(string seatid)
    {
        this.seatid = seatid;
    }

    public string getGameName()
    {
        return gameName;
    }

    public void setGameName(string gameName)
    {
        this.gameName = gameName;
    }

    public string getHalltype()
    {
        return halltype;
    }

    public void setHalltype(string halltype)
    {
        this.halltype = halltype;
    }

    /// <summary>
    /// Static, so every instance shares this one value; it is not part of any single object's
    /// keep-seat data.
    /// </summary>
    private static long serialVersionUID = 352579882718125690L;
}
