public class WUKONGSeatInfo
{
}
