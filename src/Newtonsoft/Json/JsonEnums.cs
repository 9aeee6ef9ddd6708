/*
 * Option enums and a line-info interface that control JSON serialization: default values, nulls,
 * missing members, object creation, reference preservation and loops, required members, type
 * names, formatting and constructor access.
 */
namespace Newtonsoft.Json
{
    public enum ConstructorHandling
    {
        Default,
        AllowNonPublicDefaultConstructor,
    }

    [System.Flags]
    public enum DefaultValueHandling
    {
        Include = 0,
        Ignore = 1,
        Populate = 2,
        /// <summary>
        /// 3 is Ignore (1) OR Populate (2), so both behaviours apply.
        /// </summary>
        IgnoreAndPopulate = 3,
    }

    public enum Formatting
    {
        None,
        Indented,
    }

    public interface IJsonLineInfo
    {
        bool HasLineInfo();
        int LineNumber { get; }
        int LinePosition { get; }
    }

    public enum MemberSerialization
    {
        OptOut,
        OptIn,
    }

    public enum MissingMemberHandling
    {
        Ignore,
        Error,
    }

    public enum NullValueHandling
    {
        Include,
        Ignore,
    }

    public enum ObjectCreationHandling
    {
        Auto,
        Reuse,
        Replace,
    }

    [System.Flags]
    public enum PreserveReferencesHandling
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        /// <summary>
        /// 3 is Objects (1) OR Arrays (2).
        /// </summary>
        All = 3,
    }

    public enum ReferenceLoopHandling
    {
        Error,
        Ignore,
        Serialize,
    }

    public enum Required
    {
        Default,
        AllowNull,
        Always,
    }

    [System.Flags]
    public enum TypeNameHandling
    {
        None = 0,
        Objects = 1,
        Arrays = 2,
        Auto = 4,
        /// <summary>
        /// All is 3, which is Objects OR Arrays. It does not include Auto (4), so All and Auto are
        /// separate choices.
        /// </summary>
        All = 3,
    }
}
