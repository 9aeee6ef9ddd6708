public class SDMHUNTERSeatStatUpdateResponse
{
}
