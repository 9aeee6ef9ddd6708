public class SDMWUKONGDoSeatResponse
{
}
