/*
 * Contracts and flags for localization: looking up a parameter value by name, loading a typed
 * asset from a bundle path, marking where a translation came from, language loading flags, plural
 * categories and spreadsheet update modes.
 */
namespace I2.Loc
{
    public interface ILocalizationParamsManager
    {
        string GetParameterValue(string Param);
    }

    public interface IResourceManager_Bundles
    {
        UnityEngine.Object LoadFromBundle(string path, System.Type assetType);
    }

    /// <summary>
    /// Stored as a byte. Values start at 1, so a zero default matches no member.
    /// </summary>
    public enum TranslationFlag : byte
    {
        Normal = 1,
        AutoTranslated = 2,
    }

    public enum eLanguageDataFlags
    {
        /// <summary>
        /// Each value is a distinct power of two, so the values can be combined with OR.
        /// </summary>
        DISABLED = 1,
        KEEP_LOADED = 2,
        NOT_LOADED = 4,
    }

    public enum ePluralType
    {
        Zero,
        One,
        Two,
        Few,
        Many,
        Plural,
    }

    public enum eSpreadsheetUpdateMode
    {
        None,
        Replace,
        Merge,
        AddNewTerms,
    }
}
