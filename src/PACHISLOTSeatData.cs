public class PACHISLOTSeatData
{
}
