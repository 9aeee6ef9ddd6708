/// <summary>
/// MAGIC rules pages; they page and close as the LNSN ones do.
/// </summary>
public class MagicIntroduction : LnsnIntroduction
{
}
