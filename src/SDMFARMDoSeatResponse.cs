public class SDMFARMDoSeatResponse
{
}
