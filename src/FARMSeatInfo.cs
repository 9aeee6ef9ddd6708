public class FARMSeatInfo
{
}
