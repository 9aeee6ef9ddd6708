/// <summary>
/// Request with no fields of its own; all of its data comes from SlotBasicDMMessageRequest.
/// </summary>
public class CDMHalloweenHallMachineDataRequest : SlotBasicDMMessageRequest
{

    public CDMHalloweenHallMachineDataRequest()
    {
    }

}
