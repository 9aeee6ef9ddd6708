using System;
using System.Collections.Generic;


/// <summary>
/// Actual Response implementation of SDMLNSNAsyncSimpeHistory extends <see cref="SBasic_DM"/>
/// for Hibernate and for other usage
/// </summary>

[Serializable]
public class SLNSNAsyncSimpeHistoryResponse : IErrorCode, IGetList
{
    private int errorCode; //錯誤碼
    private List<LNSNSeatInfo> seatList; //機台列表

    public SLNSNAsyncSimpeHistoryResponse()
    {
    }

    public int getErrorCode() {
        return errorCode;
    }

    public void setErrorCode(int errorCode) {
        this.errorCode = errorCode;
    }

    public List<LNSNSeatInfo> getSeatList() {
        return seatList;
    }

    public void setSeatList(List<LNSNSeatInfo> seatList) {
        this.seatList = seatList;
    }
    /// <summary>
    /// Returns seatList itself through the non-generic IList, not a copy. If setSeatList later
    /// replaces the list, callers holding the old one do not see the new list. It is null when
    /// unset.
    /// </summary>
    public System.Collections.IList GetList()
    {
        return seatList;
    }
}
