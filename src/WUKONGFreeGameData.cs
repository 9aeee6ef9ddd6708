public class WUKONGFreeGameData
{
}
