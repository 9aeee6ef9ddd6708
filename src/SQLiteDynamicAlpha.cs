/// <summary>
/// Names the database of the test links (ALPHA, BETA), kept apart from the FORMAL one.
/// </summary>
public class SQLiteDynamicAlpha : SQLiteDynamic
{
}
