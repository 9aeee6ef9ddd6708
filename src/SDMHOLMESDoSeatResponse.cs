public class SDMHOLMESDoSeatResponse
{
}
