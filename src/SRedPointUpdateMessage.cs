/*
 * Carries red point data as a public string-to-string map, which GetRedPointData returns
 * unchanged.
 */
using System.Collections.Generic;

public class SRedPointUpdateMessage
{
	public Dictionary<string, string> redPointData;

	public SRedPointUpdateMessage ()
	{
	}

	public Dictionary<string, string> GetRedPointData ()
	{
		//system.socialsystem.dataanalytics.redpoint.model.RedPointDataModel 

		return redPointData; 
	}

}
