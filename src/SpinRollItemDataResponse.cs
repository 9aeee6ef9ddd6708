/*
 * Response carrying an error code and a list of simple items, both set and returned without
 * copying.
 */
using System.Collections.Generic;

public class SpinRollItemDataResponse
{
    private List<SSimpleItem> itemlist;
    private int errorCode;
    public SpinRollItemDataResponse()
    {

    }

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public List<SSimpleItem> getItemlist()
    {
        return itemlist;
    }

    public void setItemlist(List<SSimpleItem> itemlist)
    {
        this.itemlist = itemlist;
    }

}
