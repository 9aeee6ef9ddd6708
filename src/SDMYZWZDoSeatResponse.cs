public class SDMYZWZDoSeatResponse
{
}
