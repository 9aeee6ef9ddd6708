public class SDMXMASHallMachineListResponse
{
}
