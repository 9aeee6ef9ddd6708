/*
 * Parses and formats coin amounts; the NumbToStr overloads go through the generic ToString, which
 * defaults to two decimal places.
 */
using UnityEngine;

public class CoinConversion {

    public static decimal Parse(string coin) {
        return decimal.Parse(coin);
    }

    public static string NumbToStr(decimal numb) {
        return ToString(numb);
    }

    public static string NumbToStr(double numb) {
        return ToString(numb);
    }

    public static string NumbToNoPointStr(decimal numb) {
        return numb.ToString("0");
    }

    /// <summary>
    /// A null provider means the current culture's separators are used.
    /// </summary>
    public static string ToString<T>(T i, string format = "0.00") where T : struct, System.IFormattable
    {
        return i.ToString(format, null);
    }

}
