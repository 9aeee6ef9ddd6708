public class SDMPACHISLOTSeatStatUpdateResponse
{
}
