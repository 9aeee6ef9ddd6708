public class SDMMONSTERHallMachineListResponse
{
}
