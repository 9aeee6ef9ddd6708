/*
 * Carries the result of drawing a tile: paiID, the ting, hu, gun and rich flags, the truner turn
 * value, the AI rich-ting flag, grouped gun tile IDs and an error code. Every field is read and
 * written through one getter and setter pair that stores values as given.
 */
using System.Collections.Generic;

using UnityEngine;

public class SMGDHGameMoPaiResponse
{
    /// <summary>
    /// Zero until set; the special value in the note is not tested here, so callers must check for
    /// it.
    /// </summary>
    private int paiID;       // 牌ID,37表示没牌可摸

    private bool isTing;       // 是否听牌的标记,这代表玩家听牌

    private bool isHu;         // 是否和牌

    private bool hasGun;        // 是否有铳朗

    private bool isRich;        // 是否立直

    private int truner;         // 轮次，将取消使用

    private bool isAiRichTing;       // AI立直口袋标识也被请求方带

    private int errorCode;      // 错误码

    // 铳牌ID
    private List<List<int>> gunId;

    public SMGDHGameMoPaiResponse()
    {
    }

    public bool getAiRichTing()
    {
        return isAiRichTing;
    }

    public void setAiRichTing(bool isAiRichTing)
    {
        this.isAiRichTing = isAiRichTing;
    }

    public int getTruner()
    {
        return this.truner;
    }

    public void setTruner(int truner)
    {
        this.truner = truner;
    }

    public bool getRich()
    {
        return this.isRich;
    }

    public void setRich(bool isRich)
    {
        this.isRich = isRich;
    }

    /// <summary>
    /// Named isHasGun, unlike the get-prefixed getters for the other flags.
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

    /// <summary>
    /// Stored by reference; each inner list is one group of tile IDs.
    /// </summary>
    public void setGunId(List<List<int>> gunId)
    {
        this.gunId = gunId;
    }

    public bool getTing()
    {
        return this.isTing;
    }

    public void setTing(bool isTing)
    {
        this.isTing = isTing;
    }

    public bool getHu()
    {
        return this.isHu;
    }

    public void setHu(bool isHu)
    {
        this.isHu = isHu;
    }

    public int getErrorCode()
    {
        return this.errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public int getPaiID()
    {
        return this.paiID;
    }

    public void setPaiID(int paiID)
    {
        this.paiID = paiID;
    }
}
