/*
 * Notice of an animation card use: the source player's name and the item id, both strings stored
 * and returned as given.
 */
using System;

public class SUseAnimationCardNotify
{
	private String sourcePlayerName;

	private String itemId;

	public SUseAnimationCardNotify ()
	{
	}

	public String getSourcePlayerName ()
	{
		return sourcePlayerName;
	}

	public void setSourcePlayerName (String sourcePlayerName)
	{
		this.sourcePlayerName = sourcePlayerName;
	}
	
	public String getItemId ()
	{
		return itemId;
	}

	public void setItemId (String itemId)
	{
		this.itemId = itemId;
	}


}
