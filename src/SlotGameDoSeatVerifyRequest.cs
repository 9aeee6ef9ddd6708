/// <summary>
/// Seat verify request adding a machine id and a guid to the base request fields.
/// </summary>
public class SlotGameDoSeatVerifyRequest : SlotBasicGameMessageRequest
{
	private int machineid;

	private string guid;

	public int getMachineid()
	{
		return machineid;
	}

	public void setMachineid(int machineid)
	{
		this.machineid = machineid;
	}

	public string getGuid()
	{
		return guid;
	}

	public void setGuid(string guid)
	{
		this.guid = guid;
	}
}
