/*
 * Item id and count pair with plain accessors; the fields start as null and zero until set.
 */
using System;

public class ItemField
{
    private String itemId;
    private int count;

    public ItemField()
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
