/// <summary>
/// Asks for character info for a date value and a game type.
/// </summary>
public class CharacterInfoRequest
{
	public long date;
	public string gameType;

    public CharacterInfoRequest()
    {

    }

    public CharacterInfoRequest(long a_date, string a_gameType)
    {
        date = a_date;
        gameType = a_gameType;
    }
}
