/*
 * Carries an error code and an opID string for one reply, each through a plain get/set pair; opID
 * stays null until set.
 */
using System;

public class SOPIDResponse
{
	private int errorCode;
	private String opID;

	public SOPIDResponse ()
	{
	}

	public void setErrorCode (int errorCode)
	{
		this.errorCode = errorCode;
	}

	public int getErrorCode ()
	{
		return errorCode;
	}

	public String getOpID ()
	{
		return opID;
	}

	public void setOpID (String opID)
	{
		this.opID = opID;
	}
}
