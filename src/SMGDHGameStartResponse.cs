/*
 * Opens an MGDH game with the starting hand tile IDs, the bopai tiles and an error code.
 */
using System.Collections.Generic;

using UnityEngine;

public class SMGDHGameStartResponse
{
    private int errorCode;              // 错误码

    /// <summary>
    /// The setter takes any list, and the count in the note is not checked, so callers must not
    /// assume the length.
    /// </summary>
    private List<int> handPai;          // 手牌ID，二进制编码，共有39（修学旅行时是28枚）

    private List<int> boPai;            // 博牌ID

    public SMGDHGameStartResponse()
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

    public List<int> getHandPai()
    {
        return this.handPai;
    }

    public void setHandPai(List<int> handPai)
    {
        this.handPai = handPai;
    }

    public List<int> getBoPai()
    {
        return this.boPai;
    }

    public void setBoPai(List<int> boPai)
    {
        this.boPai = boPai;
    }
}
