/*
 * Bonus pack item built on the shared item base, either from an existing base item or empty. It
 * holds four independently set lists: fixed and random gold coin amounts, and fixed and random
 * item entries. Each list starts null until its setter is called, and getters return the stored
 * list itself.
 */
using System.Collections.Generic;

public class ItemBonusPack:ItemBasic
{
    private List<long> fixGoldCoinList;
    private List<ItemInfo> fixItemList;
    private List<long> randomGoldCoinList;
    private List<ItemInfo> randomItemList;

    /// <summary>
    /// Passes the base item to the base constructor; the four lists stay null.
    /// </summary>
    public ItemBonusPack(ItemBasic basic)
        : base(basic)
    {
    }

    public ItemBonusPack()
        : base()
    {

    }

    public List<long> getFixGoldCoinList()
    {
        return fixGoldCoinList;
    }
    public void setFixGoldCoinList(List<long> fixGoldCoinList)
    {
        this.fixGoldCoinList = fixGoldCoinList;
    }
    public List<ItemInfo> getFixItemList()
    {
        return fixItemList;
    }
    public void setFixItemList(List<ItemInfo> fixItemList)
    {
        this.fixItemList = fixItemList;
    }
    public List<long> getRandomGoldCoinList()
    {
        return randomGoldCoinList;
    }
    public void setRandomGoldCoinList(List<long> randomGoldCoinList)
    {
        this.randomGoldCoinList = randomGoldCoinList;
    }
    public List<ItemInfo> getRandomItemList()
    {
        return randomItemList;
    }
    public void setRandomItemList(List<ItemInfo> randomItemList)
    {
        this.randomItemList = randomItemList;
    }
}
