public class SDMMONSTERDoSeatResponse
{
}
