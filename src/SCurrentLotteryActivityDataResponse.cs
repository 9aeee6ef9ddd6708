/*
 * Returns the current lottery activity's awards: an error code, a description and a list of
 * LotteryAwardContent, each behind a get/set pair.
 */
using System;
using System.Collections.Generic;

/**
 * 獎項資訊
 */
[Serializable]
public class SCurrentLotteryActivityDataResponse
{
    private int errorCode;
    private string description;//描述
    private List<LotteryAwardContent> LotteryAwardContentList;
    public SCurrentLotteryActivityDataResponse()
    {

    }

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public string getDescription()
    {
        return description;
    }

    public void setDescription(string description)
    {
        this.description = description;
    }

    public List<LotteryAwardContent> getLotteryAwardContentList()
    {
        return LotteryAwardContentList;
    }

    /// <summary>
    /// Assigns the capitalised field directly; the parameter name differs only in case, so no this.
    /// qualifier is needed.
    /// </summary>
    public void setLotteryAwardContentList(List<LotteryAwardContent> lotteryAwardContentList)
    {
        LotteryAwardContentList = lotteryAwardContentList;
    }
}
