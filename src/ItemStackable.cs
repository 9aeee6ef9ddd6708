/// <summary>
/// Whether an item can stack: 0 means it cannot, 1 means it can.
/// </summary>
public enum ItemStackable
{
    CANNOT_STACK = 0,
    CAN_STACK = 1,
}
