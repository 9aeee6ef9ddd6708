/*
 * Contracts for resolving a serialization contract per type, for reading and writing a member
 * value on a target, and for building objects from arguments.
 */
namespace Newtonsoft.Json.Serialization
{
    public interface IContractResolver
    {
        JsonContract ResolveContract(System.Type type);
    }

    internal interface IMetadataTypeAttribute
    {
        System.Type MetadataClassType { get; }
    }

    public interface IValueProvider
    {
        void SetValue(object target, object value);
        object GetValue(object target);
    }

    public delegate object ObjectConstructor<T>(params object[] args);
}
