/// <summary>
/// Holds the one name a chat search is made with; the empty constructor leaves it null.
/// </summary>
public class ChatSearchRequest
{
    public string name;
    public ChatSearchRequest()
    {
    }
    public ChatSearchRequest(string m_name)
    {
        name = m_name;
    }
}
