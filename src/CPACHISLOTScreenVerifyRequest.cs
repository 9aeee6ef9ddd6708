/*
 * Holds an orderID and a screen list of ints. setScreen keeps the caller's list itself, so later
 * changes to that list show through.
 */
using System.Collections.Generic;

public class CPACHISLOTScreenVerifyRequest : SlotBasicGameMessageRequest
{
    private string orderID;
    private List<int> screen;

    public void setOrderID(string orderID)
    {
        this.orderID = orderID;
    }

    public void setScreen(List<int> screen)
    {
        this.screen = screen;
    }
}
