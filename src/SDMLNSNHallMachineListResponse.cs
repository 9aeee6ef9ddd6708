/*
 * Answers an LNSN hall machine-list query with an error code, a total seat count and a list of
 * LNSNSeatInfo. GetList returns the same seatData instance as a non-generic IList for code that
 * works through IGetList.
 */
using System;
using System.Collections.Generic;


/// <summary>

/// Actual Response implementation of SDMLNSNHallMachineList extends <see cref="SBasic_DM"/>

/// for Hibernate and for other usage

/// </summary>

[Serializable]
public class SDMLNSNHallMachineListResponse : SSlotDMMachineListResponse, IErrorCode, IGetList, ITotalSeat
{

    private static long serialVersionUID = -2276702797520373587L;
    private int errorCode;        //錯誤碼

    /// <summary>
    /// Set separately from seatData; nothing here ties it to seatData.Count.
    /// </summary>
    private int totalseat;           //查詢的機台總數

    private List<LNSNSeatInfo> seatData;     //指定查詢的機台資料


    public SDMLNSNHallMachineListResponse()
    {

    }


    public int getErrorCode() {
        return errorCode;
    }

    public void setErrorCode(int errorCode) {
        this.errorCode = errorCode;
    }

    public int getTotalseat() {
        return totalseat;
    }

    public void setTotalseat(int totalseat) {
        this.totalseat = totalseat;
    }

    public List<LNSNSeatInfo> getSeatData() {
        return seatData;
    }

    public void setSeatData(List<LNSNSeatInfo> seatData) {
        this.seatData = seatData;
    }

    public System.Collections.IList GetList()
    {
        return seatData;
    }
}
