public class SDMWUKONGSeatStatUpdateResponse
{
}
