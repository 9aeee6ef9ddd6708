/*
 * Wraps simple history records, giving the same list typed through getList and untyped through
 * GetList.
 */
using System.Collections.Generic;

using System.Collections;
public class SMGDHDMSimpleHistoryDataResponse:  IErrorCode, IGetList
{
    private List<MGDHDMSimpleHistoryData> list;

    public SMGDHDMSimpleHistoryDataResponse()
    {
    }

   
    /// <summary>
    /// Always returns 1; the class stores no error code.
    /// </summary>
    public int getErrorCode()//有效
    {
        return 1;
    }


    public List<MGDHDMSimpleHistoryData> getList()
    {
        return this.list;
    }

    public  IList GetList()
    {
        return this.list;
    }

    public void setList(List<MGDHDMSimpleHistoryData> list)
    {
        this.list = list;
    }
}
