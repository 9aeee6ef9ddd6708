/*
 * Light item record with an id, a count and a serial string, plus a check for the crystal id.
 */
using System;

public class ItemSimpleData
{
    public const String CRYSTAL_ID = "CRYSTAL";

    private String itemid;
    private int count;
    private String itemSn;      // 客戶端與服務器通信的唯一標識

    public ItemSimpleData()
    {

    }

    public Boolean isCrystal()
    {
        // Exact, case-sensitive match against CRYSTAL_ID. The id must be set first, since calling
        // Equals on a null id throws.
        if (itemid.Equals(CRYSTAL_ID) == true)
        {
            return true;
        }
        return false;
    }

    public String getItemid()
    {
        return itemid;
    }
    public void setItemid(String itemid)
    {
        this.itemid = itemid;
    }
    public int getCount()
    {
        return count;
    }
    public void setCount(int count)
    {
        this.count = count;
    }
    public String getItemSn()
    {
        return itemSn;
    }
    public void setItemSn(String itemSn)
    {
        this.itemSn = itemSn;
    }
}
