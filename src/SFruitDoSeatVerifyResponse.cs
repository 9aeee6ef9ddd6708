/*
 * Fruit seat verify reply: extends the base reply with bell line and cherry line string lists and
 * a machineJp int.
 */
using System.Collections.Generic;

public class SFruitDoSeatVerifyResponse : SlotGameDoSeatVerifyResponse
{
    private List<string> bellline;
    private List<string> cherryline;
    private int machineJp;

    public List<string> getBellline()
    {
        return bellline;
    }

    public List<string> getCherryline()
    {
        return cherryline;
    }

    public int getMachineJp()
    {
        return machineJp;
    }
}
