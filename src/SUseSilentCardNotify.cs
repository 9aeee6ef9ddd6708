/*
 * Notice of a silent card use: item id, zone id, source player name and a target GUID, each stored
 * and returned as given through get/set pairs.
 */
using System;

public class SUseSilentCardNotify
{
	private String itemId;

	private String zoneId;

	private String sourcePlayerName;

	/// <summary>
	/// The target is identified by a GUID, while the source is only a name string.
	/// </summary>
	private GUID targetGuid;

	public SUseSilentCardNotify ()
	{
	}

	public String getItemId ()
	{
		return itemId;
	}

	public void setItemId (String itemId)
	{
		this.itemId = itemId;
	}

	public String getZoneId ()
	{
		return zoneId;
	}

	public void setZoneId (String zoneId)
	{
		this.zoneId = zoneId;
	}

	public GUID getTargetGuid ()
	{
		return targetGuid;
	}

	public void setTargetGuid (GUID targetGuid)
	{
		this.targetGuid = targetGuid;
	}

	public String getSourcePlayerName ()
	{
		return sourcePlayerName;
	}

	public void setSourcePlayerName (String sourcePlayerName)
	{
		this.sourcePlayerName = sourcePlayerName;
	}


}
