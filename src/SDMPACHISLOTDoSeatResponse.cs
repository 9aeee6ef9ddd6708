public class SDMPACHISLOTDoSeatResponse
{
}
