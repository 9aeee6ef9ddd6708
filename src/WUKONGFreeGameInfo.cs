public class WUKONGFreeGameInfo
{
}
