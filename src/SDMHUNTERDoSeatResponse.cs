public class SDMHUNTERDoSeatResponse
{
}
