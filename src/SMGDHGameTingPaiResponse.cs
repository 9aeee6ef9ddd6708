/*
 * Reports a ting action: the success, rich, ting and hu flags, the dropped tile, the hand, the
 * ting tiles the client keeps, the flat chibongun IDs and the nested blend groups, plus an error
 * code. Here chibongun is a flat List<int> and blend a List<List<int>>. That is the reverse of the
 * drop and donden responses, where chibongun is nested, and of the chi-bon-gun response, where
 * blend is flat.
 */
using System.Collections.Generic;

using UnityEngine;

public class SMGDHGameTingPaiResponse
{
    /**
     * 错误码
     */
    private int errorCode;
    /**
     * 是否成功
     */
    private bool success;
    /**
     * 是否立直听牌
     */
    private bool isRich;
    /**
     * 碰吃杠
     */
    private List<int> chibongun;
    /**
     * 打出去的牌ID
     */
    private int dropId;
    /**
     * 手牌，当用户做杠的时候，前台中做抓牌效果时使用
     */
    private List<int> handpai;
    /**
     * 听牌，客户端不会将该牌打出去。
     */
    private List<int> tingPai;
    /**
     * 是否听牌
     */
    private bool isTing;
    /**
     * 是否和牌
     */
    private bool isHu;

    // services_0401新添的属性
    private List<List<int>> blend;

    public SMGDHGameTingPaiResponse()
    {
    }

    /// <summary>
    /// success and errorCode are stored independently, so setting one never changes the other.
    /// </summary>
    public bool isSuccess()
    {
        return this.success;
    }

    public void setSuccess(bool success)
    {
        this.success = success;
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

    public List<List<int>> getBlend()
    {
        return this.blend;
    }

    public void setBlend(List<List<int>> blend)
    {
        this.blend = blend;
    }

    public List<int> getHandpai()
    {
        return this.handpai;
    }

    public void setHandpai(List<int> handpai)
    {
        this.handpai = handpai;
    }

    /// <summary>
    /// A flat list of tile IDs, not grouped like blend.
    /// </summary>
    public List<int> getChibongun()
    {
        return this.chibongun;
    }

    public void setChibongun(List<int> chibongun)
    {
        this.chibongun = chibongun;
    }

    /// <summary>
    /// Zero until setDropId runs.
    /// </summary>
    public int getDropId()
    {
        return this.dropId;
    }

    public void setDropId(int dropId)
    {

        this.dropId = dropId;
    }

    /// <summary>
    /// Returns the stored list, or null if it was never set.
    /// </summary>
    public List<int> getTingPai()
    {
        return this.tingPai;
    }

    public void setTingPai(List<int> tingPai)
    {
        this.tingPai = tingPai;
    }

    public bool getRich()
    {
        return this.isRich;
    }

    public void setRich(bool isRich)
    {
        this.isRich = isRich;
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
