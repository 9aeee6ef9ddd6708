/*
 * Copies values from an AMF object, read as a key/value table, into the public fields of a target
 * object, matching each field to a key by name. SetValue converts a value to the field type for
 * int, long, string and bool; AMFTrans then assigns every field, while SetBaseValue assigns only
 * those four kinds.
 */
using System;
using System.Collections;

using Debug = Debuger;
using AMF;
using System.Reflection;

public class AMFunction
{
    /// <summary>
    /// Every public field of value's runtime type is written. A missing key sets the field to null,
    /// and a value for any other field type is assigned unconverted, so it must already match the
    /// field.
    /// </summary>
    public static T AMFTrans<T>(object obj, T value)
    {
        AMFObject objAMF = (AMFObject)obj;
        Type t = value.GetType();
        FieldInfo[] myFileds = t.GetFields();
        for (int i = 0; i < myFileds.Length; i++)
        {
            object vobj = new object();
            vobj = GetEntryValue(objAMF, myFileds[i].Name);
            if (vobj != null)
                SetValue(myFileds[i], ref vobj);

            myFileds[i].SetValue(value, vobj);
        }
        return value;
    }

    /// <summary>
    /// Scans the keys in order and compares each key's text to name. The first match wins, and null
    /// is returned both for a missing key and for a key whose value is null.
    /// </summary>
    public static object GetEntryValue(AMFObject amfArray, string name)
    {
        foreach (DictionaryEntry item in amfArray)
        {
            if (item.Key.ToString() == name)
            {
                return item.Value;
            }
        }
        return null;
    }

    /// <summary>
    /// 根据field的类型用object.value赋值，比如object.value是个string而field的类型是个int，那么将object.value强制类型转换为int
    /// </summary>
    /// <param name="value1">fieldInfo</param>
    /// <param name="value2">object.value</param>
    /// <returns></returns>
    public static bool SetValue(FieldInfo value1, ref object value2)
    {
        // Converts the caller's object in place when the field is int, long, string or bool and
        // reports whether it is one of them: the text "5" or the number 5.0 becomes the int 5.
        if (value1.FieldType == typeof(int))
        {
            value2 = Convert.ToInt32(value2);
        }
        else if (value1.FieldType == typeof(long))
        {
            value2 = Convert.ToInt64(value2);
        }
        else if (value1.FieldType == typeof(string))
        {
            value2 = value2?.ToString();
        }
        else if (value1.FieldType == typeof(bool))
        {
            value2 = Convert.ToBoolean(value2);
        }
        else
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Fields are taken from the static type T, not from the runtime type of target, and only the
    /// fields SetValue can convert are written.
    /// </summary>
    public static T TransformAll<T>(object source, ref T target)
    {
        SetBaseValue(typeof(T), source, target);
        return target;
    }

    private static void SetBaseValue(Type myType, object source, object target)
    {
        AMFObject objAMF = (AMFObject)source;

        FieldInfo[] myFileds = myType.GetFields();

        for (int i = 0; i < myFileds.Length; i++)
        {
            object vobj = new object();
            vobj = GetEntryValue(objAMF, myFileds[i].Name);
            if (SetValue(myFileds[i], ref vobj))
            {
                myFileds[i].SetValue(target, vobj); 
            }
            else
            {
                if (myFileds[i].FieldType.BaseType == typeof(System.Array))
                {
                    object[] vlist = (object[])vobj;
                    for (int m = 0; m < vlist.Length; m++)
                    {
                    }
                }

            }
        }

    }
}
