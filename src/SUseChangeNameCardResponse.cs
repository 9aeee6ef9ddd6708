/*
 * Change name card reply holding an error code and a name string, each through a plain get/set
 * pair.
 */
using System;

public class SUseChangeNameCardResponse
{
	private int errorCode;
	private String name;

	public SUseChangeNameCardResponse ()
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

	public String getName ()
	{
		return name;
	}

	public void setName (String name)
	{
		this.name = name;
	}


}
