/*
 * Zone switch reply holding an error code and a verify code string, each through a plain get/set
 * pair.
 */
using System;

public class SPlayerSwitchZoneResponse
{
	/// <summary>
	/// The constant is private and no member of this class reads it.
	/// </summary>
	private const long serialVersionUID = 6692121629138046144L;


	private String verifyCode;


	private int errorCode;


	public SPlayerSwitchZoneResponse ()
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


	public String getVerifyCode ()
	{
		return verifyCode;
	}


	public void setVerifyCode (String verifyCode)
	{
		this.verifyCode = verifyCode;
	}



}
