/*
 * Enum values that tag example objects as either a base class or a subclass.
 */
namespace DustinHorne.Json.Examples
{
    public enum JNObjectType
    {
        BaseClass,
        SubClass,
    }
}
