/*
 * Returns the base type's getSymbol values to XmasGameMain.ISeatResponse as a fresh list.
 */
using System.Collections.Generic;

public class SXMASDoSeatVerifyResponse : SlotGameDoSeatVerifyResponse, XmasGameMain.ISeatResponse
{
    public List<int> GetResult()
    {
        return new List<int>(getSymbol());
    }
}
