/*
 * Naming options for schemas without an id, plus a validation event handler.
 */
namespace Newtonsoft.Json.Schema
{
    public enum UndefinedSchemaIdHandling
    {
        None,
        UseTypeName,
        UseAssemblyQualifiedName,
    }

    public delegate void ValidationEventHandler(object sender, ValidationEventArgs e);
}
