/// <summary>
/// Exposes an error code, an access key and an upload image name, each through a getter only.
/// </summary>
public class SFacePhotoAccessKeyResponse
{
    private int errorCode;
    private string accessKey;
    private string uploadImageName;

    public int getErrorCode()
    {
        return errorCode;
    }

    public string getAccessKey()
    {
        return accessKey;
    }

    public string getUploadImageName()
    {
        return uploadImageName;
    }
}
