/*
 * Same shape as SPurchaseDataListResult: one PurchaseItemInfo list, exposed directly and as an
 * IPurchaseItemInfo array through ISPurchaseDataListResult.
 */
using System.Collections.Generic;
using System.Linq;

public class SPurchaseDataListResult_IOS: ISPurchaseDataListResult
{
	private List<PurchaseItemInfo> purchaseDataList;

	public SPurchaseDataListResult_IOS ()
	{
	}

	public List<PurchaseItemInfo> getPurchaseDataList ()
	{
		return purchaseDataList; 
	}

	public void setPurchaseDataList (List<PurchaseItemInfo> purchaseDataList)
	{
		this.purchaseDataList = purchaseDataList; 
	}

	
	
	/// <summary>
	/// Each call makes a fresh array from the list via Cast and ToArray; a null list throws.
	/// </summary>
	IPurchaseItemInfo[] ISPurchaseDataListResult.getPurchaseDataList ()
	{
		return purchaseDataList.Cast<IPurchaseItemInfo> ().ToArray (); 
	}






}
