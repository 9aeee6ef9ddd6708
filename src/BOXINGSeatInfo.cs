/*
 * Seat info whose unopened list holds the unbonus count at index 0 and the history counts after
 * it, read through ISeatInfoHistory.
 */
using System.Collections.Generic;
using System;

public class BOXINGSeatInfo : DMBasicSeatInfo, ISeatInfoHistory
{
	private List<int> unopenlist;


	int ISeatInfoHistory.GetUnbonusCount(){
		if( getUnopenlist() == null ) {
			return 0;			
		}

		if( getUnopenlist().Count <= 0 ) { 
			return 0; 
		}
		return getUnopenlist()[0];
	}

	List<int> ISeatInfoHistory.GetHistorysCount() {
		// Works on a copy, so removing the first entry leaves unopenlist intact; null gives an
		// empty list, and [3,1,2] gives [1,2].
		List<int> tempList = new List<int>( getUnopenlist() ?? new List<int>() );

		if( tempList.Count > 0) {
			tempList.RemoveAt(0);
		}
		return tempList;
	}

	public void Copy(ISeatInfoHistory history) {
		// Shares the other seat's list reference rather than copying it.
		setUnopenlist(history.getUnopenlist()) ;
	}

	int ISeatInfoHistory.getMachineid() {
		return machineid;
	}

	//==============================================================
	new public List<int> getUnopenlist() {
		return unopenlist;
	}
	
	public void setUnopenlist(List<int> unopenlist) {
		this.unopenlist = unopenlist;
	}
}
