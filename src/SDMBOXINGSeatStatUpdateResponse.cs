/*
 * Seat status update carrying a game name, an error code and a BOXINGSeatInfo list. Here GetList
 * is public and returns the data list itself, or null if it was never set.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

public class SDMBOXINGSeatStatUpdateResponse : IErrorCode, IGetList
{
	private string gameName;
	private List<BOXINGSeatInfo> data;
	private int errorCode;
	

	
	
	
	public List<BOXINGSeatInfo> getData() {
		return data;
	}

	public void setData(List<BOXINGSeatInfo> data) {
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

    public IList GetList()
    {
        return this.data;
    }

}
