/*
 * Internal XML node contracts used in JSON conversion: a declaration with version, encoding and
 * standalone values, an element, and date-time serialization modes.
 */
namespace Newtonsoft.Json.Converters
{
    internal interface IXmlDeclaration : IXmlNode
    {
        /// <summary>
        /// Version can only be read, while Encoding and Standalone can also be set.
        /// </summary>
        string Version { get; }
        string Encoding { get; set; }
        string Standalone { get; set; }
    }

    internal interface IXmlElement : IXmlNode
    {
        void SetAttributeNode(IXmlNode attribute);
        string GetPrefixOfNamespace(string namespaceURI);
    }

    public enum JsonDateTimeSerializationMode
    {
        Local,
        Utc,
        Unspecified,
        RoundtripKind,
    }
}
