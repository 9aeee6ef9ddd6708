/*
 * Carries a seat state update: a game name, an error code and a list of ZCJBSeatInfo. GetSeats and
 * GetList both hand back that same stored list, typed as a non-generic IList.
 */
using System.Collections.Generic;

public class SDMZCJBSeatStatUpdateResponse : IErrorCode, IGetList{
	private string gameName;
	private List<ZCJBSeatInfo> data;
	private int errorCode;

	public List<ZCJBSeatInfo> getData() {
		return data;
	}

	public void setData(List<ZCJBSeatInfo> data) {
		this.data = data;
	}

	public int getErrorCode() {
		return errorCode;
	}

	public void setErrorCode(int errorCode) {
		this.errorCode = errorCode;
	}

	public string getGameName() {
		return gameName;
	}

	public void setGameName(string gameName) {
		this.gameName = gameName;
	}

	public System.Collections.IList GetSeats()
	{
		return data;
	}

	public System.Collections.IList GetList()
	{
		return data;
	}
}
