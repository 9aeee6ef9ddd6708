public class SDMHUNTERHallMachineListResponse
{
}
