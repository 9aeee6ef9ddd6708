/// <summary>
/// Exposes six login token values through getters only: an error code, a random token, an expiry
/// period, a time zone offset, a face photo domain and the upload cost for a face photo.
/// </summary>
public class SAccountLoginTokenInfo
{
    private int errorCode;
    private string randomToken;
    private long expirePeriod;
    private long timeZoneOffset;
    private string facePhotoDomain;
    private int uploadFacePhotoCost;

    public int getErrorCode()
    {
        return errorCode;
    }

    public string getRandomToken()
    {
        return randomToken;
    }

    public long getExpirePeriod()
    {
        return expirePeriod;
    }

    public long getTimeZoneOffset()
    {
        return timeZoneOffset;
    }

    public string getFacePhotoDomain()
    {
        return facePhotoDomain;
    }

    public int getUploadFacePhotoCost()
    {
        return uploadFacePhotoCost;
    }
}
