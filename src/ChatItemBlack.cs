/// <summary>
/// Player row of the ChatItemBlackData entries.
/// </summary>
public class ChatItemBlack : ChatItemPlayer
{
}
