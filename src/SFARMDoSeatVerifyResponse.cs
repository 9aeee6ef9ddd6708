public class SFARMDoSeatVerifyResponse
{
}
