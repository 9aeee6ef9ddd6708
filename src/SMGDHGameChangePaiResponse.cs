/*
 * Carries the result of a tile change: mopaiID, the ting, rich and hu flags, hasGun with its gunId
 * groups, the hand tile IDs and an error code. Every field keeps its default (false, 0 or null)
 * until the matching setter runs.
 */
using System.Collections.Generic;

using UnityEngine;

public class SMGDHGameChangePaiResponse
{
    private int mopaiID;    // 摸牌ID,37表示麻将，可用来摸牌

    private bool isTing;    // 是否听牌

    private bool isRich;    // 是否立直听牌

    private bool isHu;      // 是否和牌，表示立直者放铳

    private bool hasGun;    // 是否有铳

    /// <summary>
    /// The outer list holds groups, and each inner list holds tile IDs; it is null until setGunId
    /// is called.
    /// </summary>
    private List<List<int>> gunId;  // 铳牌ID

    private List<int> handPai;      // 手牌ID

    private int errorCode;

    public SMGDHGameChangePaiResponse()
    {
    }

    /// <summary>
    /// The boolean getters drop the is prefix (getHu, getTing, getRich), while hasGun is read
    /// through isHasGun, so each name must be used exactly.
    /// </summary>
    public bool getHu()
    {
        return this.isHu;
    }

    public void setHu(bool isHu)
    {
        this.isHu = isHu;
    }

    public bool isHasGun()
    {
        return this.hasGun;
    }

    public void setHasGun(bool hasgun)
    {
        this.hasGun = hasgun;
    }

    public List<List<int>> getGunId()
    {
        return this.gunId;
    }

    public void setGunId(List<List<int>> gunId)
    {
        this.gunId = gunId;
    }

    public int getErrorCode()
    {
        return this.errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public List<int> getHandPai()
    {
        return this.handPai;
    }

    public void setHandPai(List<int> handPai)
    {
        this.handPai = handPai;
    }

    public bool getTing()
    {
        return this.isTing;
    }

    public void setTing(bool isTing)
    {
        this.isTing = isTing;
    }

    public bool getRich()
    {
        return this.isRich;
    }

    public void setRich(bool isRich)
    {
        this.isRich = isRich;
    }

    public int getMopaiID()
    {
        return this.mopaiID;
    }

    public void setMopaiID(int mopaiID)
    {
        this.mopaiID = mopaiID;
    }
}
