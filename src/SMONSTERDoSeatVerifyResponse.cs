/*
 * MONSTER seat verify reply whose GetResult returns the base reply's getSymbol list.
 */
using System.Collections.Generic;

public class SMONSTERDoSeatVerifyResponse : SlotGameDoSeatVerifyResponse, MonsterGameMain.ISeatResponse
{
    public List<int> GetResult()
    {
        return getSymbol();
    }
}
