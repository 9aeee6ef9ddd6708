/// <summary>
/// Names a seat and an on/off flag for auto play; getOpen and setOpen read and write isOpen.
/// </summary>
public class CMGDHAutoPlayRequest
{
	private string seatId;

	private bool isOpen;

	public bool getOpen()
	{
		return isOpen;
	}

	public void setOpen(bool isOpen)
	{
		this.isOpen = isOpen;
	}

	public string getSeatId()
	{
		return seatId;
	}

	public void setSeatId(string seatId)
	{
		this.seatId = seatId;
	}
}
