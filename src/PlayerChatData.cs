public class PlayerChatData
{
}
