/// <summary>
/// Wraps one offline spin result, which is read through getResult only.
/// </summary>
public class SOfflineSpinResultGetResult
{
    private OfflineSpinResultData result;

    public OfflineSpinResultData getResult()
    {
        return result;
    }
}
