public class SDMHOLMESHallMachineListResponse
{
}
