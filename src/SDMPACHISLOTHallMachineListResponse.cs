public class SDMPACHISLOTHallMachineListResponse
{
}
