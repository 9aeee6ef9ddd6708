/*
 * Answers a seat verify request with an error code and a rollback flag, and implements the
 * gain-rate interfaces with fixed values.
 */
using System.Collections.Generic;

using UnityEngine;

public class SMGDHGameSeatVerifyResponse : IGainRateDatas, IGainRateID
{
    private bool hasrollback;// 是否有回滚信息
    private int errorCode;

    public SMGDHGameSeatVerifyResponse()
    {
    }

    public int getErrorCode()
    {
        return this.errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public bool isHasrollback()
    {
        return this.hasrollback;
    }

    public void setHasrollback(bool hasrollback)
    {
        this.hasrollback = hasrollback;
    }

    /// <summary>
    /// Returns a new empty list on every call; getGainRateID always returns 2, and setGainRateID
    /// discards its argument.
    /// </summary>
    public List<SGainRateData> getGainRateDatas()
    {
        return new List<SGainRateData>();
    }

    public int getGainRateID()
    {
        return 2;
    }

    public void setGainRateID(int gainRateID)
    {
    }
}
