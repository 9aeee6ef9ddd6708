/*
 * Carries the state sent after a donden event: the ting, rich, hu and gun flags, grouped gun tile
 * IDs, the hand, the called meld groups with a separate list of meld kinds, and the donden value.
 * Setters store lists by reference and check nothing, so the two meld lists are never compared
 * with each other.
 */
using System.Collections.Generic;

using UnityEngine;

public class SMGDHGameDondenResponse
{
    private bool isTing;    // 是否听牌

    private bool isRich;    // 是否立直听牌

    private bool isHu;      // 是否和牌，表示立直者放铳

    private bool hasGun;    // 是否有铳

    private List<List<int>> gunId;  // 铳牌ID,由于1个摸切可以有多个暗杠，所以第二层List就是一个摸切有几个暗杠

    private List<int> handPai;      // 手牌ID

    private List<List<int>> chibongun; // 吃碰杠牌ID

    /// <summary>
    /// setChibonguntype accepts any ints, so codes outside the noted 0 to 3 are stored unchanged.
    /// </summary>
    private List<int> chibonguntype; // 吃碰杠牌种类 0吃。1碰, 2大明杠 3加刻

    /// <summary>
    /// An int rather than a bool; the note gives 0 and 1, and nothing here enforces that range.
    /// </summary>
    private int donden;     // 东不东，是0 东家不贱，1 东家被箭

    private int errorCode;

    public SMGDHGameDondenResponse()
    {
    }

    /// <summary>
    /// Returns the stored reference, or null if setChibonguntype never ran; its length is not
    /// checked against getChibongun.
    /// </summary>
    public List<int> getChibonguntype()
    {
        return this.chibonguntype;
    }

    public void setChibonguntype(List<int> chibonguntype)
    {
        this.chibonguntype = chibonguntype;
    }

    public int getDonden()
    {
        return this.donden;
    }

    public void setDonden(int donden)
    {
        this.donden = donden;
    }

    public List<int> getHandPai()
    {
        return this.handPai;
    }

    public void setHandPai(List<int> handPai)
    {
        this.handPai = handPai;
    }

    public List<List<int>> getChibongun()
    {
        return this.chibongun;
    }

    public void setChibongun(List<List<int>> chibongun)
    {
        this.chibongun = chibongun;
    }

    public int getErrorCode()
    {
        return this.errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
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

    public bool getHu()
    {
        return this.isHu;
    }

    public void setHu(bool isHu)
    {
        this.isHu = isHu;
    }

    /// <summary>
    /// Named isHasGun rather than with the get prefix used by the other boolean getters.
    /// </summary>
    public bool isHasGun()
    {
        return this.hasGun;
    }

    public void setHasGun(bool hasGun)
    {
        this.hasGun = hasGun;
    }

    public List<List<int>> getGunId()
    {
        return this.gunId;
    }

    public void setGunId(List<List<int>> gunId)
    {
        this.gunId = gunId;
    }
}
