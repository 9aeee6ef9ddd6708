/// <summary>
/// A sticker entry of StickerManager.
/// </summary>
public class Sticker
{
}
