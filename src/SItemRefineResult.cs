/*
 * Carries the outcome of an item refine request: an error code and the updated item, which stay at
 * 0 and null until their setters run.
 */
using UnityEngine;

public class SItemRefineResult
{
    private SSimpleItem updateItem; // 最新物品结果
    private int errorCode;          // 错误码

    public SItemRefineResult()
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

    public SSimpleItem getUpdateItem()
    {
        return this.updateItem;
    }

    public void setUpdateItem(SSimpleItem updateItem)
    {
        this.updateItem = updateItem;
    }
}
