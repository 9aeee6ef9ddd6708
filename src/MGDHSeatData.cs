/*
 * Carries one seat's identity and state (seat id, machine id, nickname, status, hall type, gender,
 * timeout, player GUID) with an MGDHSimpleHistoryData, serving as both ISeatInfo and
 * ISeatInfoHistory. The two Copy overloads pull values from another seat or history object into
 * this one. The history queries read the stored history and fall back to defaults when it is null,
 * and several interface members return fixed values.
 */
using System.Collections.Generic;

public class MGDHSeatData : ISeatInfo, ISeatInfoHistory
{

    private string seatId;
    private int machineid;
    private string guid;
    private string keepguid;
    private int stat;

    private string halltype;
    private string nickName;

    private long timeout;
    private GUID playerGUID;
    private bool gender;
    private MGDHSimpleHistoryData hisotry;

    public MGDHSimpleHistoryData getHisotry()
    {
        return hisotry;
    }

    public void setHisotry(MGDHSimpleHistoryData hisotry)
    {
        this.hisotry = hisotry;
    }


    public bool isGender()
    {
        return gender;
    }

    public void setGender(bool gender)
    {
        this.gender = gender;
    }


    public string getSeatId()
    {
        return seatId;
    }

    public void setSeatId(string seatId)
    {
        this.seatId = seatId;
    }

    public int getMachineid()
    {
        return machineid;
    }

    public void setMachineid(int machineid)
    {
        this.machineid = machineid;
    }

    public GUID getPlayerGUID()
    {
        return playerGUID;
    }

    public void setPlayerGUID(GUID playerGUID)
    {
        this.playerGUID = playerGUID;
    }

    public long getTimeout()
    {
        return timeout;
    }

    public void setTimeout(long timeout)
    {
        this.timeout = timeout;
    }

    public string getNickName()
    {
        return nickName;
    }

    public void setNickName(string nickName)
    {
        this.nickName = nickName;
    }

    /// <summary>
    /// Returns keepguid, the field Copy(ISeatInfo) fills from the source's getGuid.
    /// </summary>
    public string getGuid()
    {
        return keepguid;
    }

    public void setGuid(string guid)
    {
        this.guid = guid;
    }

    public string getKeepguid()
    {
        return keepguid;
    }

    public void setKeepguid(string keepguid)
    {
        this.keepguid = keepguid;
    }

    public int getStat()
    {
        return stat;
    }

    public void setStat(int stat)
    {
        this.stat = stat;
    }

    public string getHalltype()
    {
        return halltype;
    }

    public void setHalltype(string halltype)
    {
        this.halltype = halltype;
    }

    public bool IsGender()
    {
        return gender;
    }

    public string getNickname()
    {
        return nickName;
    }

    /// <summary>
    /// Fixed answers: this seat type reports no partner and no verification, and getGainRateID
    /// always gives 0.
    /// </summary>
    public bool IsPartner()
    {
        return false;
    }

    public string getHall()
    {
        return halltype;
    }

    public string getSeatid()
    {
        return seatId;
    }

    public bool IsVerify()
    {
        return false;
    }

    /// <summary>
    /// Copies identity fields only; timeout, halltype, playerGUID and the history are left
    /// untouched.
    /// </summary>
    public void Copy(ISeatInfo seatInfo)
    {
        keepguid = seatInfo.getGuid();
        machineid = seatInfo.getMachineid();
        nickName = seatInfo.getNickname();
        seatId = seatInfo.getSeatid();
        stat = seatInfo.getStat();
        gender = seatInfo.IsGender();
    }
    /// <summary>
    /// Returns an empty list when hisotry is null, as GetUnbonusCount and GetHistorysCount also
    /// fall back to defaults.
    /// </summary>
    public List<int> getUnopenlist()
    {
        if (hisotry == null)
        {
            return new List<int>();
        }
        // Returns the stored list itself, not a copy.
        return hisotry.mgdh_history;
    }
    public int GetUnbonusCount()
    {
        if (hisotry == null)
        {
            return 0;
        }
        return hisotry.unopen_mgdh_round;
    }


    public List<int> GetHistorysCount()
    {
        List<int> temp = null;
        if (hisotry == null)
        {
            temp = new List<int>(new int[1] { 0 });
        }
        else
        {
            // The top round is appended after a copy of mgdh_history, so it is always the last
            // element; Copy(ISeatInfoHistory) depends on that position.
            temp = new List<int>(hisotry.mgdh_history);
            temp.Add(hisotry.mgdh_top_round);
        }

        return temp;
    }

    /// <summary>
    /// Creates the history on first use, then takes the source's unopen list, its GetUnbonusCount,
    /// and the last element of its GetHistorysCount as the top round. GetHistorysCount must not be
    /// empty. For a source with history [3, 7] and top round 12, that last element 12 becomes
    /// mgdh_top_round.
    /// </summary>
    public void Copy(ISeatInfoHistory history)
    {
        if (hisotry == null)
        {
            hisotry = new MGDHSimpleHistoryData();
        }
        hisotry.mgdh_history = history.getUnopenlist();
        hisotry.mgdh_top_round = history.GetHistorysCount()[history.GetHistorysCount().Count - 1];
        hisotry.unopen_mgdh_round = history.GetUnbonusCount();
    }

    public int getGainRateID()
    {
        return 0;
    }
}
