/// <summary>
/// Get and set contract for an int gain rate id.
/// </summary>
public interface IGainRateID
{
    int getGainRateID();
    void setGainRateID(int gainRateID);
}
