public class MONSTERSeatInfo
{
}
