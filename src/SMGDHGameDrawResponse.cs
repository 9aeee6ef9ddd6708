/*
 * Reports a draw round: the AI's hand tile IDs, whether the AI and the player were in ting, and an
 * error code.
 */
using System.Collections.Generic;

using UnityEngine;

public class SMGDHGameDrawResponse
{
    private int errorCode;          // 错误码

    private List<int> aihandPai;    // AI的手牌ID

    private bool isAITing;          // AI是否听牌

    /// <summary>
    /// The name is spelled Tine, and its accessors getPlayerTine and setPlayerTine follow that
    /// spelling.
    /// </summary>
    private bool isPlayerTine;      // 玩家是否听牌

    public SMGDHGameDrawResponse()
    {
    }

    public bool getAITing()
    {
        return this.isAITing;
    }

    public void setAITing(bool isAITing)
    {
        this.isAITing = isAITing;
    }

    public bool getPlayerTine()
    {
        return this.isPlayerTine;
    }

    public void setPlayerTine(bool isPlayerTine)
    {
        this.isPlayerTine = isPlayerTine;
    }

    /// <summary>
    /// Returns the stored list itself, null until setAihandPai runs.
    /// </summary>
    public List<int> getAihandPai()
    {
        return this.aihandPai;
    }

    public void setAihandPai(List<int> aihandPai)
    {
        this.aihandPai = aihandPai;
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
