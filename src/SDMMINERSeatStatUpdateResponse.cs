using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Seat status update. getData and GetList return the same list.
/// </summary>
public class SDMMINERSeatStatUpdateResponse : IErrorCode, IGetList
{

	private string gameName;


	private List<MINERSeatInfo> data;
	private int errorCode;
	/**
	* Returns the data.
	*/
	public List<MINERSeatInfo> getData()
	{
		return data;
	}

	/**
	 * Sets the data.
	 * @param data The data to set
	 */
	public void setData(List<MINERSeatInfo> data)
	{
		this.data = data;
	}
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

	public string getGameName()
	{
		return gameName;
	}

	public void setGameName(string gameName)
	{
		this.gameName = gameName;
	}
	public IList GetList()
	{
		return data;
	}
}
