/*
 * Table update reply: hall type, current user count and error code.
 */
using Loxodon.Log;

public class SBacrTableUpdateResponse
{
    public string halltype;
    public int nowUser;
    public int errorCode;
}
