/// <summary>
/// Marks a row type whose SQLiteDynamic table lives in a database of its own per character nickname.
/// </summary>
public interface ISQLiteDynamicForUserID
{
}
