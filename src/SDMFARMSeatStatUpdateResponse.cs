public class SDMFARMSeatStatUpdateResponse
{
}
