/// <summary>
/// Paged request for sub-distributor info with a page number and entries per page, stored without
/// checks.
/// </summary>
public class CGetSubDistributorsInfoRequest
{
	// 第幾頁
	private int page;
	// 一頁有Ｎ筆
	private int maxPerPage;

    public int getPage()
    {
        return page;
    }

    public void setPage(int page)
    {
        this.page = page;
    }

    public int getMaxPerPage()
    {
        return maxPerPage;
    }

    public void setMaxPerPage(int maxPerPage)
    {
        this.maxPerPage = maxPerPage;
    }
}
