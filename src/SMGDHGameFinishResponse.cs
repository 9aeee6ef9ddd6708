/*
 * Ends an MGDH game with an error code and the isMG flag, which stays false until setMG is called.
 */
using UnityEngine;

public class SMGDHGameFinishResponse
{
    private int errorCode;  // 错误码
    private bool isMG; // 鸣牌标记，true表示鸣牌存在，uhch鸣牌

    public SMGDHGameFinishResponse()
    {
    }

    public bool getMG()
    {
        return this.isMG;
    }

    public void setMG(bool isMG)
    {
        this.isMG = isMG;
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
