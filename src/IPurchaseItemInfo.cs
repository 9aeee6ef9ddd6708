/*
 * Read-only contract describing one purchase item through string, number and flag getters, pairing
 * a from side (a double value, an int count and text) with a to side (an int count and text), plus
 * an untyped list returned by getChilds.
 */
using System.Collections.Generic;

public interface IPurchaseItemInfo
{
    string getId();
    int getType();
    string getIconId();
    double getFromValue();
    int getFromValueNum();
    string getFromText();
    int getToValueNum();
    string getToText();
    string getEventDesc();
    bool isRecommand();
    string getStoreProductId();
    string getPlatformType();
    System.Collections.IList getChilds();
}
