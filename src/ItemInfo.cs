/*
 * Item id and count pair, used as the element type of the bonus pack's item lists and set and read
 * through plain accessors.
 */
using System;

public class ItemInfo
{
    private String itemId;
    private int count;

    public ItemInfo()
    {
        
    }

    public String getItemId()
    {
        return itemId;
    }
    public void setItemId(String itemId)
    {
        this.itemId = itemId;
    }
    public int getCount()
    {
        return count;
    }
    public void setCount(int count)
    {
        this.count = count;
    }
}
