/// <summary>
/// Contract returning an array of IPurchaseItemInfo entries.
/// </summary>
public interface ISPurchaseDataListResult
{
    IPurchaseItemInfo[] getPurchaseDataList();
}
