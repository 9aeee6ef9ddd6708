using System;

/// <summary>
/// A string carried by an enum value; CommonFunc.GetStringValue reads it back.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public class StringValueAttribute : Attribute
{
    public StringValueAttribute(string value)
    {
        StringValue = value;
    }

    public string StringValue { get; private set; }
}
