/*
 * Returns MGDH history: the unopened MG tile list and its stack length, the mgTopCombo cap, the
 * day and PK history lists, and an error code. The lengths are stored apart from the list, so
 * nothing here keeps unOpenMgStack equal to unOpenMGHistory.Count.
 */
using System.Collections.Generic;

using UnityEngine;

public class SMGDHGameHistoryResponse
{

    // 每日未开牌栈的牌列表
    private List<int> unOpenMGHistory;

    // 未开牌栈的长度
    private int unOpenMgStack;

    // 设定上限后上限时未开牌栈的长度
    private int mgTopCombo;

    private List<MGDHHistoryEveryDay> dayHistory;   //每日历史记录。该字段暂时不使用

    private List<MGDHHistoryPK> pkHistory;          // 历史对战记录列表。该字段暂时不使用

    private int errorCode;      // 错误码

    public SMGDHGameHistoryResponse()
    {
    }

    /// <summary>
    /// Set independently of setUnOpenMGHistory, so callers that need both must set both.
    /// </summary>
    public int getUnOpenMgStack()
    {
        return this.unOpenMgStack;
    }

    public void setUnOpenMgStack(int unOpenMgStack)
    {
        this.unOpenMgStack = unOpenMgStack;
    }

    public int getMgTopCombo()
    {
        return this.mgTopCombo;
    }

    public void setMgTopCombo(int mgTopCombo)
    {
        this.mgTopCombo = mgTopCombo;
    }

    public List<int> getUnOpenMGHistory()
    {
        return this.unOpenMGHistory;
    }

    public void setUnOpenMGHistory(List<int> unOpenMGHistory)
    {
        this.unOpenMGHistory = unOpenMGHistory;
    }

    /// <summary>
    /// Both history getters return null unless their setters have run.
    /// </summary>
    public List<MGDHHistoryEveryDay> getDayHistory()
    {
        return this.dayHistory;
    }

    public void setDayHistory(List<MGDHHistoryEveryDay> dayHistory)
    {
        this.dayHistory = dayHistory;
    }

    public List<MGDHHistoryPK> getPkHistory()
    {
        return this.pkHistory;
    }

    public void setPkHistory(List<MGDHHistoryPK> pkHistory)
    {
        this.pkHistory = pkHistory;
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
