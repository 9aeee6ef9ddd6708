/// <summary>
/// Carries only a hall type; the one-argument constructor sets it at once, while the parameterless
/// one leaves it null until sethallType is called.
/// </summary>
public class CMGDHHallMachineDataRequest
{
	private string hallType;

	public CMGDHHallMachineDataRequest()
	{
	}

	public CMGDHHallMachineDataRequest(string sHallType)
	{
		this.hallType = sHallType;
	}

	public string gethallType()
	{
		return hallType;
	}

	public void sethallType(string hallType)
	{
		this.hallType = hallType;
	}
}
