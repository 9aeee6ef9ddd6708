/*
 * Holds an error code and an item list, each returned unchanged by its own getter.
 */
using System.Collections.Generic;

public class SZoneGetItemListResult
{
    private int errorCode;
    private List<SSimpleItem> itemList;

    public int getErrorCode()
    {
        return errorCode;
    }

    public List<SSimpleItem> getItemList()
    {
        return itemList;
    }
}
