/*
 * Message with an error code and a map from int setting keys to string values; the map is kept by
 * reference and is null until setUpdateSettings runs.
 */
using System.Collections.Generic;

public class SUpdateCommonSettingsMessage
{
	private int errorCode;
	private Dictionary<int, string> updateSettings;

	public SUpdateCommonSettingsMessage ()
	{
	}

	public Dictionary<int, string> getUpdateSettings ()
	{
		return updateSettings; 
	}

	public void setUpdateSettings (Dictionary<int, string> updateSettings)
	{
		this.updateSettings = updateSettings; 
	}

	public int getErrorCode ()
	{
		return errorCode; 
	}

	public void setErrorCode (int errorCode)
	{
		this.errorCode = errorCode; 
	}

}
