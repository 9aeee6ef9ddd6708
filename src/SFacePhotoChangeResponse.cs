/// <summary>
/// Exposes an error code and the resulting face photo string through getters.
/// </summary>
public class SFacePhotoChangeResponse
{
    private int errorCode;
    private string resultFacePhoto;

    public int getErrorCode()
    {
        return errorCode;
    }

    public string getResultFacePhoto()
    {
        return resultFacePhoto;
    }
}
