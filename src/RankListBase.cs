/*
 * Shared base for the two rank pages. It keeps each page's cached server data and drives both the
 * table-select dropdown and the looping scroll list. A subclass's changeTopPages takes table data
 * and hands the rows to initItemListGridGoup, which resets the fade of existing cells, then clears
 * and refills the scroll with one cell per row. ReSetDropdown rebuilds the options from the cached
 * table list and routes a selection change to m_RanklistUI.ReqRankListData.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public abstract class RankListBase : MonoBehaviour
{
    public Dropdown m_Dropdown;
    public Text m_Dropdown_Text;

    public LoopVerticalScrollRect LoopScrollRect;
    public RankListUIBarSetting m_NoteTile;
    public GameObject m_RankListItem;
    public int rankType;
    public newRankListUI m_RanklistUI;
    public bool boolOrder = false;
    public abstract void changeTopPages(RankTableData data, bool order = false);
    //榜單資料
    public List<List<string>> rankList = new List<List<string>>();
    public ShowRankData RankDataList = new ShowRankData();
    /// <summary>
    /// Per-page cache: TopRankDataList gives the option order, each of its values is a key into
    /// TopRankDataDic, and lastTable is the key of the table now shown, starting at 1.
    /// </summary>
    public class ShowRankData
    {
        public long updateTime;   //取得榜單資料的時間
        public int lastTable;    //最後一次的榜單ID排序
        public RankTableData lastRankTableData;   //最後一次取得的榜單資料
        public Dictionary<int, RankTableInfo> TopRankDataDic;   //排名DropDown下拉清單(DropDown使用)
        public List<int> TopRankDataList;       //排名DropDown下拉清單(索引用)


        public ShowRankData()
        {
            updateTime = 0;
            lastTable = 1;
            lastRankTableData = null;
            TopRankDataDic = new Dictionary<int, RankTableInfo>();
            TopRankDataList = new List<int>();
        }

        public void setUpdateTime(long value)
        { updateTime = value; }

        public void setlastTable(int value)
        { lastTable = value; }

        public void setlastRankTableData(RankTableData value)
        { lastRankTableData = value; }

        public void setTopRankDataDic(Dictionary<int, RankTableInfo> value)
        { TopRankDataDic = value; }

        public void setTopRankDataList(List<int> value)
        { TopRankDataList = value; }
    }

    public virtual void ReSetDropdown()
    {
        boolOrder = false;
        // With no cached table list nothing is rebuilt; only the sort flag is reset.
        if (RankDataList.TopRankDataList.Count != 0)
        {
            m_Dropdown.ClearOptions();

            List<Dropdown.OptionData> info = new List<Dropdown.OptionData>();
            for (int i = 0; i < RankDataList.TopRankDataList.Count; i++)
            {
                info.Add(new Dropdown.OptionData()
                {
                    image = null,
                    text = RankDataList.TopRankDataDic[RankDataList.TopRankDataList[i]].getRankName()
                });
            }
            m_Dropdown.AddOptions(info);
            m_Dropdown.RefreshShownValue();

            // lastTable must be a key of TopRankDataDic. Its position in TopRankDataList becomes
            // the selected option, e.g. list [0,1,2] with lastTable 2 selects option 2.
            int value = RankDataList.lastTable;
            m_Dropdown_Text.text = RankDataList.TopRankDataDic[value].getRankName();
            m_Dropdown.value = RankDataList.TopRankDataList.IndexOf(value);
            // Clearing first keeps repeated calls from stacking handlers. The handler maps the
            // chosen option index back to its table key.
            m_Dropdown.onValueChanged.RemoveAllListeners();
            m_Dropdown.onValueChanged.AddListener(delegate (int a) { m_RanklistUI.ReqRankListData(RankDataList.TopRankDataList[m_Dropdown.value], rankType); });
        }
    }



    /// <summary>
    /// 生成物件Grid Group
    /// </summary>
    public void initItemListGridGoup(List<List<string>> rankListSort)
    {
        UIManager.instance.SetWaitingUIshow(true, 8000006, false);
        AllScrollItemReflash();
        LoopScrollRect.ClearCells();

        initItemGridScroll(rankListSort);
    }

    private void initItemGridScroll(List<List<string>> rankListSort)
    {
        LoopScrollRect.prefabName = m_RankListItem.name;
        // These args reach each RankListEntry.InputData as args[0] (the rows) and args[1] (the
        // rank type).
        LoopScrollRect.m_args = new object[] { rankListSort, rankType };

        LoopScrollRect.ClearCells();
        LoopScrollRect.totalCount = rankListSort.Count;
        LoopScrollRect.RefillCells();
        UIManager.instance.SetWaitingUIshow(false);
    }

    void AllScrollItemReflash()
    {
        // Every content child must carry a RankListEntry. Setting alpha to 0 lets StartLight fade
        // the cells in again after the refill.
        for (int i = 0; i < LoopScrollRect.content.childCount; i++)
        {
            LoopScrollRect.content.GetChild(i).GetComponent<RankListEntry>().AlphaReflash();
        }
    }
}
