// The server stand-in's BALL state: the feature a debug command asked the next spin to draw.
namespace GameServer
{
    public partial class State
    {
        public string BallNext;   // "free", "wild" or "jackpot": what the next BALL spin draws (ball debug command)
    }
}
