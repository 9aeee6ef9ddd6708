using System.Collections.Generic;
using MGDHSC;

/// <summary>
/// Hall machine list reply. It adds an error code, a total seat count and per-seat data to the
/// gain-rate and BriraTra lists inherited from SSlotDMMachineListResponse.
/// </summary>
public class SMGDHHallMachineDataResponse : SSlotDMMachineListResponse, IErrorCode, IGetList, ITotalSeat
{
	/// <summary>
	/// Kept as a constant with the same name as the serialization version id the server side uses.
	/// Nothing in this class reads it.
	/// </summary>
	private const long serialVersionUID = -1584852977325641232L; 
	private int errorCode;
	private int totalseat;
	private List<MGDHSeatData> seatData;

	public SMGDHHallMachineDataResponse()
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

	public List<MGDHSeatData> getSeatData()
	{
		return seatData;
	}

	public void setSeatData(List<MGDHSeatData> seatData)
	{
		this.seatData = seatData;
	}

	public int getTotalseat()
	{
		return totalseat;
	}

	public void setTotalseat(int totalseat)
	{
		this.totalseat = totalseat;
	}

	/// <summary>
	/// Gives the seat list to IGetList callers as a non-generic IList. It is the same object
	/// getSeatData returns, so changes made through either are seen by both. It is null until
	/// setSeatData runs.
	/// </summary>
	public System.Collections.IList GetList()
	{
		return seatData;
	}
}

/// <summary>
/// Twist reply holding the server code and the grid cells that still have no number.
/// </summary>
public class SMGDHGameTwistResponse
{
    /// <summary>
    /// Each inner list is one group of cells. The outer list is null until setRemain runs.
    /// </summary>
    private List<List<int>> remain;      // 剩下尚未填上號碼的格子
    private int errorCode;      // 伺服器端異質代碼，可能為錯誤代碼、訊處代碼、輸出訊息代碼

    public SMGDHGameTwistResponse() { }

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public List<List<int>> getRemain()
    {
        return remain;
    }
    
    public void setRemain(List<List<int>> remain)
    {
        this.remain = remain;
    }
}
