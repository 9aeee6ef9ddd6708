/*
 * Holds the coin list and item list from a bonus pack, each kept by reference.
 */
using System.Collections.Generic;

public class SReceiveItemFromBonusPack
{

	private List<CoinInfo> coinList;

	private List<ItemInfo> itemList;

	public SReceiveItemFromBonusPack ()
	{
	}

	public List<CoinInfo> getCoinList ()
	{
		return coinList; 
	}

	/// <summary>
	/// Despite its name this getCoinList overload stores the given list; it differs from the getter
	/// only by its parameter.
	/// </summary>
	public void getCoinList (List<CoinInfo> coinList)
	{
		this.coinList = coinList; 
	}

	public List<ItemInfo> getItemList ()
	{
		return itemList; 
	}

	public void setItemList (List<ItemInfo> itemList)
	{
		this.itemList = itemList; 
	}

}
