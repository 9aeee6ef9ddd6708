/*
 * GetFieldsPlus collects fields level by level up the type chain. GetFieldPlus searches the same
 * chain from the most derived type outward and returns the first match.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Instance fields of a type, public or not, its base types' included (base fields first).
/// </summary>
public static class ReflectionPlus
{
    /// <summary>
    /// DeclaredOnly makes each GetFields call return only one level's own fields, so walking the
    /// chain lists each field once.
    /// </summary>
    private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    public static FieldInfo[] GetFieldsPlus(Type type)
    {
        List<FieldInfo> fields = new List<FieldInfo>();
        for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
        {
            // Inserting at the front puts each base level first. For B : A, with A.x and B.y, the
            // result is [x, y].
            fields.InsertRange(0, t.GetFields(Flags));
        }
        return fields.ToArray();
    }

    public static FieldInfo GetFieldPlus(Type type, string name)
    {
        // Unlike GetFieldsPlus, this also checks object. A name declared at several levels
        // resolves to the most derived one, and a null type or a missing name gives null.
        for (Type t = type; t != null; t = t.BaseType)
        {
            FieldInfo field = t.GetField(name, Flags);
            if (field != null)
            {
                return field;
            }
        }
        return null;
    }
}
