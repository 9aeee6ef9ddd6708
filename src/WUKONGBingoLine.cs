public class WUKONGBingoLine
{
}
