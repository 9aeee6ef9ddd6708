public class WUKONGBonusResult
{
}
