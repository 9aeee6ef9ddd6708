/*
 * Holds the outcome of a chi, pon or gang call: the blend and bopai tile lists, an int type, the
 * isChinggunHu flag and an error code. Lists are kept by reference and are null until set.
 */
using System.Collections.Generic;

using UnityEngine;

public class SMGDHGameChiBonGunResponse
{
    // Vo裡的translation有填東西且吃碰槓之後導致牌型數變多的情況下會推送blend
    private List<int> blend;

    private List<int> bopai;    // 博牌ID

    // here是0 昭和是1; 
    private int type;

    private bool isChinggunHu;

    private int errorCode;     // 错误码

    public SMGDHGameChiBonGunResponse()
    {
    }

    public bool getChinggunHu()
    {
        return this.isChinggunHu;
    }
    public void setChinggunHu(bool input)
    {
        this.isChinggunHu = input;
    }

    /// <summary>
    /// Returns the raw int; setType accepts any value, not only the two in the field note.
    /// </summary>
    public int getType()
    {
        return this.type;
    }

    public void setType(int type)
    {
        this.type = type;
    }

    public List<int> getBopai()
    {
        return this.bopai;
    }

    public void setBopai(List<int> bopai)
    {
        this.bopai = bopai;
    }

    public List<int> getBlend()
    {
        return this.blend;
    }

    public void setBlend(List<int> blend)
    {
        this.blend = blend;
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
