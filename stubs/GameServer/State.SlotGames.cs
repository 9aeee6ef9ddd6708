// State the slot games that play through SlotMenu share: the bonus round a character asked its next spin to start.
namespace GameServer
{
    public partial class Character
    {
        public string NextBonus;   // set by "bonus" (the kind asked for, "" for any); the spin that starts it clears it
    }
}
