/*
 * Seat reply read by SwitchZone; on success targeModuleID becomes the zone to join.
 */
using Loxodon.Log;


public class SBacrDoSeatResponse
{
    public static long serialVersionUID = 8428819994805690091L;

    public int errorCode;
    public string targeModuleID;
    public string halltype;
}
