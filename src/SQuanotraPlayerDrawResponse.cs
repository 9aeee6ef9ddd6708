/*
 * Draw reply holding an error code, the drawn results and the results left over.
 */
using System.Collections.Generic;
public class SQuanotraPlayerDrawResponse
{
    private int errorCode;
    /// <summary>
    /// drawItems starts as an empty list until replaced, while restOfItems stays null until
    /// setRestOfItems is called.
    /// </summary>
    private List<QuanotraDrawResult> drawItems = new List<QuanotraDrawResult>();
    private  List<QuanotraDrawResult> restOfItems;

    public int getErrorCode()
    {
        return errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }

    public List<QuanotraDrawResult> getDrawItems()
    {
        return drawItems;
    }

    public void setDrawItems(List<QuanotraDrawResult> drawItems)
    {
        this.drawItems = drawItems;
    }

    public List<QuanotraDrawResult> getRestOfItems()
    {
        return restOfItems;
    }

    public void setRestOfItems(List<QuanotraDrawResult> restOfItems)
    {
        this.restOfItems = restOfItems;
    }
}
