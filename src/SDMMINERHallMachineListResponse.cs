using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Machine list for a hall. GetList returns seatData itself.
/// </summary>
public class SDMMINERHallMachineListResponse : SSlotDMMachineListResponse, IErrorCode, IGetList, ITotalSeat
{

    private static readonly long serialVersionUID = -2276702797520373587L;
    private int errorCode;
	private int totalseat;
	private List<MINERSeatInfo> seatData;

	/**
	 * @return the errorCode
	 */
	public int getErrorCode()
	{
		return errorCode;
	}

	/**
	 * @param errorCode
	 *            the errorCode to set
	 */
	public void setErrorCode(int errorCode)
	{
		this.errorCode = errorCode;
	}


	/**
	 * @return the totalseat
	 */
	public int getTotalseat()
	{
		return totalseat;
	}

	/**
	 * @param totalseat
	 *            the totalseat to set
	 */
	public void setTotalseat(int totalseat)
	{
		this.totalseat = totalseat;
	}

	/**
	 * @return the seatData
	 */
	public List<MINERSeatInfo> getSeatData()
	{
		return seatData;
	}

	/**
	 * @param data
	 *            the seatData to set
	 */
	public void setSeatData(List<MINERSeatInfo> seatData)
	{
		this.seatData = seatData;
	}
	public IList GetList()
	{
		return seatData;
	}
}
