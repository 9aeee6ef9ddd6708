/*
 * Get and set contract for a list of Slot3X3HalloweenLightStat values.
 */
using System.Collections.Generic;
public interface IHalloweenLight
{
    List<Slot3X3HalloweenLightStat> getLight();
    void setLight(List<Slot3X3HalloweenLightStat> light);
}
