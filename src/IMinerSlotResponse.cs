/// <summary>
/// Miner slot reply contract: normal and free IMinerStage arrays, an order id, an unfull count and
/// free game bounds.
/// </summary>
public interface IMinerSlotResponse
{
    IMinerStage[] getStages();
    IMinerStage[] getFreeStages();
    string getOrderId();
    int getUnfullCount();
    int getFreegameMin();
    int getFreegameMax();
}
