public class SDMELFHallMachineListResponse
{
}
