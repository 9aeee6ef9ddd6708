public class HUNTERSeatInfo
{
}
