public class SDMELFSeatStatUpdateResponse
{
}
