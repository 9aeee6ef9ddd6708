public class PlayerChatOfflineListResponse
{
}
