// The server stand-in's HOLMES state: what the debug command asks of the player's next spin.
namespace GameServer
{
    public partial class Character
    {
        public string HolmesBonus;   // "holmes bonus [kind]": the next HOLMES spin starts the roulette ("" any slot)
    }
}
