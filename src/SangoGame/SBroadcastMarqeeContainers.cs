/*
 * Wraps a list of marquee text containers behind a get/set pair. The list is null until it is set,
 * and getContainers returns the same list object that was stored.
 */
using System.Collections.Generic;

namespace SangoGame
{
    public class SBroadcastMarqeeContainers
    {
        private List<MarqueeTextContainer> containers;
        public SBroadcastMarqeeContainers()
        {

        }

        public List<MarqueeTextContainer> getContainers()
        {
            return containers;
        }

        public void setContainers(List<MarqueeTextContainer> containers)
        {
            this.containers = containers;
        }
    }
}
