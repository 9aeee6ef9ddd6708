/*
 * Keeps the type numbering of the H2o encoder. Primitives and string have the fixed numbers 1 to
 * 9. Other classes get their numbers through registClass, which fills the lookup in both
 * directions. registerFields must run after the classes are registered: it caches each registered
 * class's instance fields, and getClassFields only reads that cache. getRegisteredNumber and
 * getClassFields throw for a type they do not hold, while getRegisteredClass returns null for an
 * unknown number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

/// <summary>
/// H2o 編碼資訊: 基本型別的編號, 註冊類別的編號與其欄位 (父類別先, 再依宣告順序; 含 private, 不含 static/const)
/// </summary>
public static class CodedInfo
{
    public const int TYPE_BITS = 4;
    public const string CHARSET_NAME = "UTF-8";

    public static Dictionary<Type, int> typeClassMapping = new Dictionary<Type, int>
    {
        { typeof(bool), 1 }, { typeof(byte), 2 }, { typeof(char), 3 }, { typeof(short), 4 }, { typeof(int), 5 },
        { typeof(long), 6 }, { typeof(float), 7 }, { typeof(double), 8 }, { typeof(string), 9 }
    };

    /// <summary>
    /// The index is the type number, so index 0 and indexes 10 to 14 hold null. There are 15
    /// entries in all.
    /// </summary>
    public static Type[] classTypeMapping = { null, typeof(bool), typeof(byte), typeof(char), typeof(short), typeof(int),
        typeof(long), typeof(float), typeof(double), typeof(string), null, null, null, null, null };

    public static Dictionary<Type, int> classIngeterMapping = new Dictionary<Type, int>();
    private static Dictionary<int, Type> m_registeredClass = new Dictionary<int, Type>();
    private static Dictionary<Type, FieldInfo[]> m_classFields = new Dictionary<Type, FieldInfo[]>();

    public static void registClass(Type clz, int num)
    {
        // TryAdd keeps the first entry, so a repeated class or a repeated number is ignored in the
        // map where it already exists.
        classIngeterMapping.TryAdd(clz, num);
        m_registeredClass.TryAdd(num, clz);
    }

    public static void registerFields()
    {
        foreach (Type clz in classIngeterMapping.Keys)
        {
            // Classes already cached are skipped, so a later call only adds classes registered
            // since the last call.
            if (!m_classFields.ContainsKey(clz))
            {
                m_classFields.Add(clz, collectFields(clz).ToArray());
            }
        }
    }

    private static List<FieldInfo> collectFields(Type clz)
    {
        // The recursion stops at a base type from another assembly, such as System.Object, so no
        // framework fields are collected.
        List<FieldInfo> fields = clz.BaseType != null && clz.BaseType.Assembly == clz.Assembly ? collectFields(clz.BaseType) : new List<FieldInfo>();
        // GetFields gives no fixed order, so each class's own fields are sorted by metadata token
        // to keep the encoding order stable.
        fields.AddRange(clz.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).OrderBy(f => f.MetadataToken));
        return fields;
    }

    public static int getRegisteredNumber(Type clz)
    {
        // The dictionary indexer throws KeyNotFoundException for a type that was never registered.
        return classIngeterMapping[clz];
    }

    public static Type getRegisteredClass(int num)
    {
        Type clz;
        m_registeredClass.TryGetValue(num, out clz);
        return clz;
    }

    public static FieldInfo[] getClassFields(Type clz)
    {
        // This throws unless registerFields ran after the class was registered.
        return m_classFields[clz];
    }

    /// <summary>
    /// The type is returned unchanged.
    /// </summary>
    public static Type primitiveToObject(Type clz)
    {
        return clz;
    }
}
