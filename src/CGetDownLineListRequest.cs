/// <summary>
/// Paged request for the down line list: pageNum selects the page and itemCountPerPage sets its
/// size. The empty constructor leaves both at 0, and no accessor checks them.
/// </summary>
public class CGetDownLineListRequest
{
	private int pageNum;
	private int itemCountPerPage;

    public CGetDownLineListRequest()
    {

    }

    public CGetDownLineListRequest(int a_pageNum, int a_itemCountPerPage)
    {
        pageNum = a_pageNum;
        itemCountPerPage = a_itemCountPerPage;
    }

    public int getPageNum()
    {
        return pageNum;
    }

    public void setPageNum(int pageNum)
    {
        this.pageNum = pageNum;
    }

    public int getItemCountPerPage()
    {
        return itemCountPerPage;
    }

    public void setItemCountPerPage(int itemCountPerPage)
    {
        this.itemCountPerPage = itemCountPerPage;
    }
}
