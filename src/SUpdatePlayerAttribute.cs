/*
 * Carries a list of UpdateAttribute entries, stored and returned by reference and null until set.
 */
using System.Collections.Generic;

public class SUpdatePlayerAttribute
{
	private List<UpdateAttribute> updatedAttrList;

	public SUpdatePlayerAttribute ()
	{
	}

	public List<UpdateAttribute> getUpdatedAttrList ()
	{
		return updatedAttrList; 
	}

	public void setUpdatedAttrList (List<UpdateAttribute> updatedAttrList)
	{
		this.updatedAttrList = updatedAttrList; 
	}
}
