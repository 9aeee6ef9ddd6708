public class SDMXMASDoSeatResponse
{
}
