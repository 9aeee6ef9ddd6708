/// <summary>
/// Reply to the slot seat verify (C_SLOT_DOSEAT_VERIFY) that ends DoSeatManager's seat flow.
/// </summary>
public interface ISlotGameDoSeatVerifyResponse : IErrorCode
{
}
