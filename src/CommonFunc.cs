using System;
using System.Reflection;
using UnityEngine;

public static class CommonFunc
{
    public enum HallConditionType
    {
        OK,
        MONEY_IS_NOT_ENOUGH,
        IS_NOT_FORMAL_MEMBER,
    }

    /// <summary>
    /// The [StringValue] of an enum value, or null when the value has none.
    /// </summary>
    public static string GetStringValue(this Enum value)
    {
        FieldInfo field = value.GetType().GetField(value.ToString());
        if (field == null)
        {
            return null;
        }
        StringValueAttribute[] attrs = (StringValueAttribute[])field.GetCustomAttributes(typeof(StringValueAttribute), false);
        return attrs.Length > 0 ? attrs[0].StringValue : null;
    }

    /// <summary>
    /// Mahjong halls: the coins must reach the hall's entry money, and only the FREE hall is open
    /// to a player who has not yet transferred.
    /// </summary>
    public static HallConditionType CheckIntoGameCondition(string hall)
    {
        MGDH_RowData row = hall == "FREE" ? MGDH_Utility.AMFConfig.Free : hall == "RICH" ? MGDH_Utility.AMFConfig.Rich : MGDH_Utility.AMFConfig.Normal;
        if (User.instance.userData.CurrentCoins < row.inHallMoney)
        {
            return HallConditionType.MONEY_IS_NOT_ENOUGH;
        }
        if (hall != "FREE" && User.instance.userData.IsFreePlayer())
        {
            return HallConditionType.IS_NOT_FORMAL_MEMBER;
        }
        return HallConditionType.OK;
    }

    public static void DestoryAllChild(Transform parent)
    {
        for (int i = parent.childCount - 1; i >= 0; i--)
        {
            UnityEngine.Object.Destroy(parent.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// "1234567.5" becomes "1,234,567.5".
    /// </summary>
    public static string AddMoneyComma(string num)
    {
        int dot = num.IndexOf('.');
        string integer = dot < 0 ? num : num.Substring(0, dot);
        int start = integer.StartsWith("-") ? 1 : 0;
        for (int i = integer.Length - 3; i > start; i -= 3)
        {
            integer = integer.Insert(i, ",");
        }
        return dot < 0 ? integer : integer + num.Substring(dot);
    }
}
