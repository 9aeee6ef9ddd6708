/// <summary>
/// Base of a request message sent through MessageHandler.
/// </summary>
public abstract class PacketBase
{
}
