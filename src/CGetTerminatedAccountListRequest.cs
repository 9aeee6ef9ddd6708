/// <summary>
/// Paged request for terminated accounts; numOfPage and page are plain ints set through accessors
/// without checks.
/// </summary>
public class CGetTerminatedAccountListRequest
{
	private int numOfPage;
	private int page;

    public int getPage()
    {
        return this.page;
    }

    public void setPage(int page)
    {
        this.page = page;
    }

    public int getNumOfPage()
    {
        return this.numOfPage;
    }

    public void setNumOfPage(int numOfPage)
    {
        this.numOfPage = numOfPage;
    }
}
