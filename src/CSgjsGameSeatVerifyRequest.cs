/// <summary>
/// Request for seat verification, with no fields beyond those of SlotBasicGameMessageRequest.
/// </summary>
public class CSgjsGameSeatVerifyRequest : SlotBasicGameMessageRequest
{
	public CSgjsGameSeatVerifyRequest()
	{
	}
}
