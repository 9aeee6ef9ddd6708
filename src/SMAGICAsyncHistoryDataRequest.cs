/*
 * Request that adds an unopen list of ints to SlotBasicDMMessageRequest.
 */
using System.Collections.Generic;

public class SMAGICAsyncHistoryDataRequest : SlotBasicDMMessageRequest
{
	private List<int> unopenlist;



	public List<int> getUnopenlist()
	{
		return unopenlist;
	}

	public void setUnopenlist(List<int> unopenlist)
	{
		this.unopenlist = unopenlist;
	}
}
