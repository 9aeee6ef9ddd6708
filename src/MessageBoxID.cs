/// <summary>
/// Ids of message boxes, named after the string they show.
/// </summary>
public static class MessageBoxID
{
    public const int M2_6001053 = 6001053;
}
