public class SDMELFDoSeatResponse
{
}
