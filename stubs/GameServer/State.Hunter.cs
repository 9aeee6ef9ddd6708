// The server stand-in's HUNTER state: per machine its player's last bet count and the wheels' respin prices on offer; per
// character the debug command's wish for free games on the next spin.
using System.Collections.Generic;

namespace GameServer
{
    /// <summary>What a HUNTER machine keeps between spins of its player: the last bet count and the wheels' respin prices on offer.</summary>
    public class HunterSeat
    {
        public Character Player;
        public int BetCount;
        public List<int> Offer;
    }

    public partial class State
    {
        private readonly Dictionary<Machine, HunterSeat> m_hunter = new Dictionary<Machine, HunterSeat>();

        public HunterSeat Hunter(Machine m)
        {
            HunterSeat h;
            if (!m_hunter.TryGetValue(m, out h))
            {
                m_hunter[m] = h = new HunterSeat();
            }
            return h;
        }
    }

    public partial class Character
    {
        public bool HunterBonus;   // the debug command "hunter bonus": the next HUNTER spin starts the free games
    }
}
