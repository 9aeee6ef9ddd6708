/*
 * Card display data: index, icon type, text and numeric value.
 */
using Loxodon.Log;


public class BacrCardInfor
{
    public int index;
    public int iconType;
    public string text;
    public int value;
}
