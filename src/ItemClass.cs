/// <summary>
/// Integer codes for item classes: sequential values 1 to 12, with 9999 standing apart as the value
/// named None_Card.
/// </summary>
public class ItemClass
{
    public const int ANIMATION_CARD = 1;
    public const int CHANNEL_BROADCAST_CARD = 2;
    public const int SILENT_CARD = 3;
    public const int BONUS_PACK = 4;
    public const int GOLD_COIN = 5;
    public const int SLOT_CARD = 6;
    public const int CRYSTAL_CARD = 7;
    public const int LEVEL_UP_CARD = 8;
    public const int TREASURE_BOX = 9;
    public const int GIFT_BOX = 10;
    public const int CHANGE_NAME = 11;
    public const int QUANOTRA = 12;
    public const int None_Card = 9999;
}
