/*
 * A reply carrying an error code and a list of OfficialDrawData, both private and readable only
 * through getters.
 */
using System.Collections.Generic;

public class HonboOfficialBulletResponse
{
    private int errorCode;
    private List<OfficialDrawData> list;

    public int getErrorCode()
    {
        return errorCode;
    }

    public List<OfficialDrawData> getList()
    {
        return list;
    }
}
