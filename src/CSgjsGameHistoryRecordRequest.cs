/// <summary>
/// Request for game history records, with no fields beyond those of SlotBasicGameMessageRequest.
/// </summary>
public class CSgjsGameHistoryRecordRequest : SlotBasicGameMessageRequest
{
	public CSgjsGameHistoryRecordRequest()
	{
	}
}
