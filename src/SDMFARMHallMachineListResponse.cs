public class SDMFARMHallMachineListResponse
{
}
