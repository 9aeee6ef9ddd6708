/*
 * Seat record that serves ISeatInfo, ISeatInfoHistory and IHalloweenLight from one set of public
 * fields. Several accessors alias the same field: getOwnerId, getGuid and getKeepguid all read
 * playerGUID, and getStat and getSeatStatus both read machineStat. The two Copy methods pull seat
 * fields, or history and lights, from another object and require that object to also implement
 * IHalloweenLight.
 */
using System.Collections.Generic;

public class Slot3X3HalloweenSeatData : ISeatInfoHistory, IHalloweenLight, ISeatInfo
{
    public string seatid;
    public int gainRateID;
    public string gainRate;
    public int machineid;
    public string playerGUID;
    public string nickname;
    public List<Slot3X3HalloweenLightStat> light;
    public int machineStat;
    public bool gender;
    public Slot3X3HalloweenSimpleHistoryData history;

    public Slot3X3HalloweenSeatData()
    {
    }

    public Slot3X3HalloweenSimpleHistoryData getHistory()
    {
        return history;
    }

    public void setHistory(Slot3X3HalloweenSimpleHistoryData history)
    {
        this.history = history;
    }

    public string getKeepguid()
    {
        return playerGUID;
    }

    public int getStat()
    {
        return machineStat;
    }

    public void setSeatStatus(int statu)
    {
        machineStat = statu;
    }

    public int getSeatStatus()
    {
        return machineStat;
    }

    public void setOwnerId(string playerID)
    {
        playerGUID = playerID;
    }

    public string getOwnerId()
    {
        return playerGUID;
    }

    public void setOwnerName(string playerName)
    {
        nickname = playerName;
    }

    public string getOwnerName()
    {
        return nickname;
    }

    public void setGender(bool gender)
    {
        this.gender = gender;
    }

    public bool isGender()
    {
        return gender;
    }

    public string getSeatId()
    {
        return seatid;
    }


    public bool IsGender()
    {
        return gender;
    }

    public string getNickname()
    {
        return nickname;
    }

    public string getSeatid()
    {
        return seatid;
    }

    public string getGuid()
    {
        return playerGUID;
    }

    public int getMachineid()
    {
        return machineid;
    }

    public void Copy(ISeatInfo seatInfo)
    {
        playerGUID = seatInfo.getGuid();
        machineid = seatInfo.getMachineid();
        nickname = seatInfo.getNickname();
        seatid = seatInfo.getSeatid();
        machineStat = seatInfo.getStat();
        gender = seatInfo.IsGender();
        // The cast throws InvalidCastException if seatInfo does not implement IHalloweenLight; the
        // light list is shared, not copied.
        setLight(((IHalloweenLight)seatInfo).getLight());
	}

    public List<int> getUnopenlist()
    {
        return history.history_all;
    }

    /// <summary>
    /// This is an explicit implementation, so it can be reached only through an ISeatInfoHistory
    /// reference; it throws NullReferenceException when history is null.
    /// </summary>
    int ISeatInfoHistory.GetUnbonusCount()
    {
        return history.unopen_all;
    }

    /// <summary>
    /// Returns a copy, so callers can change it without touching history_all. It throws if history
    /// is null; a null history_all gives an empty list.
    /// </summary>
    List<int> ISeatInfoHistory.GetHistorysCount()
    {
        var temp = new List<int>(getUnopenlist() ?? new List<int>());
        return temp;
    }

    public void Copy(ISeatInfoHistory history)
    {
        // Writes into the existing history object, so a null history throws NullReferenceException
        // before anything changes; the source's list is stored here without copying.
        this.history.history_all = history.getUnopenlist();
        this.history.unopen_all = history.GetUnbonusCount();
        // The same cast rule as the other Copy applies: the source must also be an
        // IHalloweenLight.
        setLight(((IHalloweenLight)history).getLight());
    }

    public List<Slot3X3HalloweenLightStat> getLight()
    {
        return light;
    }

    public void setLight(List<Slot3X3HalloweenLightStat> light)
    {
        this.light = light;
    }

    public int getGainRateID()
    {
        return gainRateID;
    }

    /// <summary>
    /// Fixed to false for every seat, and IsVerify below is too.
    /// </summary>
    public bool IsPartner()
    {
        return false;
    }

    public string getHall()
    {
        // Reads the current User singleton rather than a field, so every seat reports the same
        // hall.
        return User.instance.GameType;
    }

    public bool IsVerify()
    {
        return false;
    }
}
