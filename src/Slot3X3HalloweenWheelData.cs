/*
 * Public list of wheel values and an int-to-int icon map, both null until assigned.
 */
using System.Collections.Generic;

public class Slot3X3HalloweenWheelData
{
    public List<int> wheels;
    public Dictionary<int, int> icons;

    public Slot3X3HalloweenWheelData()
    {
    }
}
