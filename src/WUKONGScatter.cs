/// <summary>
/// Sent when the scatters landed; the game plays their animation (it reads only that it is there).
/// </summary>
public class WUKONGScatter
{
}
