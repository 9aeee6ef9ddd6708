// The server stand-in's ELF state: what the debug command asks of the player's next spin.
namespace GameServer
{
    public partial class Character
    {
        public bool ElfBonus;   // "elf bonus": the next ELF spin starts the free games
    }
}
