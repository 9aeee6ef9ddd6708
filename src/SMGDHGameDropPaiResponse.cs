/*
 * Reports a discard: the dropped tile ID, who dropped it in truner, the ting and hu flags, any
 * chibongun groups sent with it, and an error code.
 */
using System.Collections.Generic;

using UnityEngine;

public class SMGDHGameDropPaiResponse
{
    private int paiId;      // 打出去的牌ID

    private int errorCode;  // 错误码

    private bool isTing;    // 是否听牌

    private bool isHu;      // 是否和牌，表示立直者放铳，也有可能是暗杠后立直听牌完成，绝一气，然后和牌，也有可能是有暗杠之后被其他玩家摸切，没有买就是不买，买就买的暗杠，然后点杠的一方和牌，暗杠的一方被点杠放铳

    private List<List<int>> chibongun;  // Vo裡的translation有填東西且吃碰槓之後導致牌型數變多的情況下會推送chibongun

    /// <summary>
    /// setTruner stores any int; only the two values in the field note have a stated meaning.
    /// </summary>
    private int truner;     // 捨牌者, 0代表自己, 1代表電腦

    public SMGDHGameDropPaiResponse()
    {
    }

    public int getTruner()
    {
        return this.truner;
    }

    public void setTruner(int truner)
    {
        this.truner = truner;
    }

    public bool getHu()
    {
        return this.isHu;
    }

    public void setHu(bool isHu)
    {
        this.isHu = isHu;
    }

    /// <summary>
    /// Null when no groups were sent, because only setChibongun fills the field; check it before
    /// iterating.
    /// </summary>
    public List<List<int>> getChibongun()
    {
        return this.chibongun;
    }

    public void setChibongun(List<List<int>> chibongun)
    {
        this.chibongun = chibongun;
    }

    public bool getTing()
    {
        return this.isTing;
    }

    public void setTing(bool isTing)
    {
        this.isTing = isTing;
    }

    public int getErrorCode()
    {
        return this.errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    /// <summary>
    /// Zero until set, so a zero ID cannot be told apart from an unset one.
    /// </summary>
    public int getPaiId()
    {
        return this.paiId;
    }

    public void setPaiId(int paiId)
    {
        this.paiId = paiId;
    }
}
