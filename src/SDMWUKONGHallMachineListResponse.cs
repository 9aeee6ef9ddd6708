public class SDMWUKONGHallMachineListResponse
{
}
