// The server stand-in's MONSTER state: per character the debug command's wish for the bonus on the next spin.
namespace GameServer
{
    public partial class Character
    {
        public bool MonsterBonus;   // the debug command "monster bonus": the next MONSTER spin starts the choose round and free games
    }
}
