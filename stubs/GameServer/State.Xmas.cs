// The server stand-in's XMAS state: per character the debug command's wish for the free games on the next spin.
namespace GameServer
{
    public partial class Character
    {
        public bool XmasBonus;   // the debug command "xmas bonus": the next XMAS spin starts the free games
    }
}
