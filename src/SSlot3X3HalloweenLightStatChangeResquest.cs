/*
 * Public-field message naming a session, hall, seat, machine and source module, plus a list of
 * light states.
 */
using System.Collections.Generic;

public class SSlot3X3HalloweenLightStatChangeResquest
{
    public GUID sessionid;
    public string halltype;
    public string seatid;
    public int machineid;
    public string srcModuleID;
    public List<Slot3X3HalloweenLightStat> light;
}
