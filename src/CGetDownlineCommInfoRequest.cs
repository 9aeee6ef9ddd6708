/// <summary>
/// PacketBase request for one sub-distributor's data, paged by a page number and maxPerPage entries
/// per page; all values are stored as given, with no range checks.
/// </summary>
public class CGetDownlineCommInfoRequest : PacketBase
{
	private string subDistributorId;
	// 第幾頁
	private int page;
	// 一頁有Ｎ筆
	private int maxPerPage;

    public string getSubDistributorId()
    {
        return subDistributorId;
    }

    public void setSubDistributorId(string subDistributorId)
    {
        this.subDistributorId = subDistributorId;
    }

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
