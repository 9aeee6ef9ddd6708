/*
 * Private chat push status reply: an error code, one overall push flag, and a map from int group
 * keys to per-group push flags.
 */
using System.Collections.Generic;

public class SPrivateChatPushStatusResponse
{
	private int errorCode;
	private bool isPushNotify;
	private Dictionary<int, bool> groupPushStatus;

	public SPrivateChatPushStatusResponse ()
	{
	}

	public int getErrorCode ()
	{
		return errorCode;
	}

	public void setErrorCode (int errorCode)
	{
		this.errorCode = errorCode;
	}

	/// <summary>
	/// The overall flag is read through getisPushNotify and written through setPushNotify; the
	/// group map is kept by reference, not copied.
	/// </summary>
	public bool getisPushNotify ()
	{
		return isPushNotify; 
	}

	public void setPushNotify (bool isPushNotify)
	{
		this.isPushNotify = isPushNotify; 
	}

	public Dictionary<int, bool> getGroupPushStatus ()
	{
		return groupPushStatus; 
	}

	public void setGroupPushStatus (Dictionary<int, bool> groupPushStatus)
	{
		this.groupPushStatus = groupPushStatus; 
	}
}
