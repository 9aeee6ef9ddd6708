/*
 * Store item data: id, type, icon, from and to values with counts and texts, event text, recommend
 * flag, store product id and platform type. Most fields have only getters. toValue, eventDesc and
 * recommand also have setters.
 */
using System.Collections;

public class PurchaseItemInfo : IPurchaseItemInfo
{
    private string id;
    private int type;
    private string iconId;
    private double fromValue;
    private int fromValueNum;
    private string fromText;
    private double toValue;
    private int toValueNum;
    private string toText;
    private string eventDesc;
    private bool recommand;
    private string storeProductId;
    private string platformType;

    public string getId()
    {
        return id;
    }

    public int getType()
    {
        return type;
    }

    public string getIconId()
    {
        return iconId;
    }

    public double getFromValue()
    {
        return fromValue;
    }

    public int getFromValueNum()
    {
        return fromValueNum;
    }

    public string getFromText()
    {
        return fromText;
    }

    public double getToValue()
    {
        return toValue;
    }

    public void setToValue(double toValue)
    {
        this.toValue = toValue;
    }

    public int getToValueNum()
    {
        return toValueNum;
    }

    public string getToText()
    {
        return toText;
    }

    public string getEventDesc()
    {
        return eventDesc;
    }

    public void setEventDesc(string eventDesc)
    {
        this.eventDesc = eventDesc;
    }

    public bool isRecommand()
    {
        return recommand;
    }

    public void setRecommand(bool recommand)
    {
        this.recommand = recommand;
    }

    public string getStoreProductId()
    {
        return storeProductId;
    }

    public string getPlatformType()
    {
        return platformType;
    }

    /// <summary>
    /// Leaves every field at its default: null strings, zero numbers and a false flag.
    /// </summary>
    public PurchaseItemInfo()
    {
    }

    /// <summary>
    /// Copies field by field. Every field is a value type or a string, so setter calls on the copy
    /// leave info unchanged. A null info throws on the first read.
    /// </summary>
    public PurchaseItemInfo(PurchaseItemInfo info)
    {
        id = info.id;
        type = info.type;
        iconId = info.iconId;
        fromValue = info.fromValue;
        fromValueNum = info.fromValueNum;
        fromText = info.fromText;
        toValue = info.toValue;
        toValueNum = info.toValueNum;
        toText = info.toText;
        eventDesc = info.eventDesc;
        recommand = info.recommand;
        storeProductId = info.storeProductId;
        platformType = info.platformType;
    }

    /// <summary>
    /// Always returns null; this item has no child list.
    /// </summary>
    public IList getChilds()
    {
        return null;
    }
}
