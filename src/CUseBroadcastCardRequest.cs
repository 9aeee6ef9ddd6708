/// <summary>
/// Holds a cardSn and a message string for using a broadcast card.
/// </summary>
public class CUseBroadcastCardRequest
{
	private string cardSn;

	private string message;

	/// <summary>
	/// Starts both fields as empty strings, so the getters return "" rather than null until a value
	/// is set.
	/// </summary>
	public CUseBroadcastCardRequest()
	{
		this.cardSn = string.Empty;
		this.message = string.Empty;
	}

	/// <summary>
	/// Passes both values through as given, so null arguments are kept as null.
	/// </summary>
	public CUseBroadcastCardRequest(string a_cardSn, string a_message)
	{
		this.cardSn = a_cardSn;
		this.message = a_message;
	}

	public string getCardSn()
	{
		return this.cardSn;
	}

	public void setCardSn(string cardSn)
	{
		this.cardSn = cardSn;
	}

	public string getMessage()
	{
		return this.message;
	}

	public void setMessage(string message)
	{
		this.message = message;
	}
}
