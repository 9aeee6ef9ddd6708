/*
 * Holds a PurchaseItemInfo list, exposed as the concrete list and, through
 * ISPurchaseDataListResult, as an IPurchaseItemInfo array.
 */
using System.Collections.Generic;
using System.Linq;

public class SPurchaseDataListResult: ISPurchaseDataListResult
{
	private List<PurchaseItemInfo> purchaseDataList;

	public SPurchaseDataListResult ()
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
	/// Builds a new array on every call with Cast and ToArray, so edits to that array never reach
	/// the list; a null list throws.
	/// </summary>
	IPurchaseItemInfo[] ISPurchaseDataListResult.getPurchaseDataList ()
	{
		return purchaseDataList.Cast<IPurchaseItemInfo> ().ToArray (); 
	}







}
