/*
 * Answers a MAGIC hall machine-list query with an error code, a total seat count and a list of
 * MAGICSeatInfo. The list can be read through getSeatData or through IGetList.GetList, which
 * returns the same instance as a non-generic IList.
 */
using System;
using System.Collections.Generic;


/// <summary>

/// Actual Response implementation of SDMMAGICHallMachineList extends <see cref="SBasic_DM"/>

/// for Hibernate and for other usage

/// </summary>

[Serializable]
public class SDMMAGICHallMachineListResponse : SSlotDMMachineListResponse, IErrorCode, IGetList, ITotalSeat
{

    private static long serialVersionUID = -2276702797520373587L;
    private int errorCode;        //錯誤碼

    private int totalseat;           //查詢的機台總數

    private List<MAGICSeatInfo> seatData;     //指定查詢的機台資料


    public SDMMAGICHallMachineListResponse()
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

    public int getTotalseat()
    {
        return totalseat;
    }

    public void setTotalseat(int totalseat)
    {
        this.totalseat = totalseat;
    }

    public List<MAGICSeatInfo> getSeatData()
    {
        return seatData;
    }

    /// <summary>
    /// Implemented explicitly, so this GetList can only be called through an IGetList reference,
    /// not on the class type itself.
    /// </summary>
    System.Collections.IList IGetList.GetList()
    {
        return this.seatData;
    }
}
