/// <summary>
/// A draw request holding one honbo id. The parameterless constructor leaves the id null.
/// </summary>
public class HonboOfficialDrawRequest
{
    private string honboid;

    public HonboOfficialDrawRequest()
    {
    }

    public HonboOfficialDrawRequest(string honboid)
    {
        this.honboid = honboid;
    }
}
