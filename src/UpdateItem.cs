/*
 * Item change record pairing a string id with a count, both set and read through plain accessors.
 */
using System;

public class UpdateItem
{
    private String id;
    private int count;
    public UpdateItem()
    {

    }

    

    public String getId()
    {
        return id;
    }

    public void setId(String id)
    {
        this.id = id;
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
