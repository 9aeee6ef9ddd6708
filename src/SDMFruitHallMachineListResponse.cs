public class SDMFruitHallMachineListResponse
{
}
