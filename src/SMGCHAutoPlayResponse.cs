/*
 * Holds only the error code answering an auto-play request; it is 0 until set.
 */
using UnityEngine;

public class SMGCHAutoPlayResponse
{
    private int errorCode;

    public SMGCHAutoPlayResponse()
    {
    }

    public int getErrorCode()
    {
        return this.errorCode;
    }

    public void setErrorCode(int errorCode)
    {
        this.errorCode = errorCode;
    }
}
