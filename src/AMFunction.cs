using System;
using System.Collections;

using Debug = Debuger;
using AMF;
using System.Reflection;

public class AMFunction
{
    /// <summary>
    /// Copies values from an AMF map into the public fields of value, matched by field name. A
    /// field with no key is given null.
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
                SetValue(myFileds[i], vobj);

            myFileds[i].SetValue(value, vobj);
        }
        return value;
    }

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
    public static bool SetValue(FieldInfo value1, object value2)
    {
        // Only reports whether the field is int, long, string or bool. The casts act on a local
        // copy, so the caller's object is unchanged. An unboxing cast throws if the boxed type
        // differs from the field type.
        if (value1.FieldType == typeof(int))
        {
            value2 = (int)value2;
        }
        else if (value1.FieldType == typeof(long))
        {
            value2 = (long)value2;
        }
        else if (value1.FieldType == typeof(string))
        {
            value2 = (string)value2;
        }
        else if (value1.FieldType == typeof(bool))
        {
            value2 = (bool)value2;
        }
        else
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Fields are looked up on T, not on target's runtime type. The same reference is returned.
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
            if (SetValue(myFileds[i], vobj))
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
