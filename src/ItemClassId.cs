/// <summary>
/// Item class ids that need a name; a medal is shown with its count.
/// </summary>
public enum ItemClassId
{
    MEDAL = 7,
}
