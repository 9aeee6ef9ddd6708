/// <summary>
/// Holds one clientPrefix string, which this class lets callers set but not read.
/// </summary>
public class CFacePhotoAccessKeyRequest
{
    private string clientPrefix;

    public void setClientPrefix(string clientPrefix)
    {
        this.clientPrefix = clientPrefix;
    }
}
