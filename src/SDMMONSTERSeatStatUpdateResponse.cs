public class SDMMONSTERSeatStatUpdateResponse
{
}
