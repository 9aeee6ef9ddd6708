/*
 * Carries a haidi result: the list of haidai tiles, the hupai tile, its index and type, and an
 * error code.
 */
using System.Collections.Generic;

using UnityEngine;

public class SMGDHGameHaiDiLaoYueResponse
{
    // 错误码
    private int errorCode;

    // 海底牌
    private List<int> haidaiList;

    // 胡牌
    private int hupai;

    // 胡牌指针
    private int hupaiIndex;

    // 胡牌类型
    private int hupaiType;

    public SMGDHGameHaiDiLaoYueResponse()
    {
    }

    /// <summary>
    /// Returns the stored reference, or null if it was never set.
    /// </summary>
    public List<int> getHaidaiList()
    {
        return this.haidaiList;
    }

    public void setHaidaiList(List<int> haidaiList)
    {
        this.haidaiList = haidaiList;
    }

    public int getHupai()
    {
        return this.hupai;
    }

    public void setHupai(int hupai)
    {
        this.hupai = hupai;
    }

    /// <summary>
    /// No range check is made here, so any use as an index must be checked by the caller.
    /// </summary>
    public int getHupaiIndex()
    {
        return this.hupaiIndex;
    }

    public void setHupaiIndex(int hupaiIndex)
    {
        this.hupaiIndex = hupaiIndex;
    }

    public int getHupaiType()
    {
        return this.hupaiType;
    }

    public void setHupaiType(int hupaiType)
    {
        this.hupaiType = hupaiType;
    }

    public int getErrorCode()
    {
        return this.errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }
}
