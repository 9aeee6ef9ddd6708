/*
 * Carries a list of SSimpleItem updates, stored and returned by reference and null until set.
 */
using System.Collections.Generic;

public class SUpdatePlayerItem
{
	private List<SSimpleItem> updatedItemList;

	public SUpdatePlayerItem ()
	{
	}

	public List<SSimpleItem> getUpdatedItemList ()
	{
		return updatedItemList; 
	}

	public void setUpdatedItemList (List<SSimpleItem> updatedItemList)
	{
		this.updatedItemList = updatedItemList; 
	}
}
