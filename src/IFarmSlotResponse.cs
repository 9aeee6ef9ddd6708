/// <summary>
/// Farm slot reply contract: normal and free IFarmStage arrays, an order id, an unfull count and
/// free game bounds.
/// </summary>
public interface IFarmSlotResponse
{
    IFarmStage[] getStages();
    IFarmStage[] getFreeStages();
    string getOrderId();
    int getUnfullCount();
    int getFreegameMin();
    int getFreegameMax();
}
