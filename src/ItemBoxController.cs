/*
 * Manages the item backpack, from loading item definitions and icons to filling the backpack
 * panels and checking whether item cards can be used. Item definitions come from itemData.json and
 * icons from 7z archives listed in itemList.json; both are downloaded into the persistent ItemIcon
 * folder, with bundled Resources copies as a fallback. Downloads run as callback chains: the list
 * is fetched and compared with the saved copy, changed archives are queued and fetched one at a
 * time, and worker threads extract them. Flags such as IsStartloading, IsReloading and IsDepress
 * are shared across those steps and gate new passes. The UI methods read the user's item lists and
 * write sorted, padded display lists back to them.
 */
using System.Text;
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Newtonsoft.Json;

public class ItemBoxController
{
    /// <summary>
    /// Aliases for ItemClass values, grouped under this controller's own names so callers can
    /// compare class ids without referring to ItemClass directly.
    /// </summary>
    public const int CLASS_ID_ITEM = ItemClass.ANIMATION_CARD, CLASS_ID_BROADCAST = ItemClass.CHANNEL_BROADCAST_CARD, CLASS_ID_CHANGE_REEL = ItemClass.SILENT_CARD;
    public const int CLASS_ID_TREASURE = ItemClass.GOLD_COIN, CLASS_ID_BOX_KEY = ItemClass.SLOT_CARD, CLASS_ID_BUFF_CARD = ItemClass.LEVEL_UP_CARD;
    public const int CLASS_ID_TREASURE_CHEST = ItemClass.TREASURE_BOX, CLASS_ID_BOX = ItemClass.GIFT_BOX, CLASS_ID_CHANGE_NAME_CARD = ItemClass.CHANGE_NAME, CLASS_ID_NOT_ITEMS = ItemClass.None_Card;
    //*--如果有道具圖示沒有載入出來時---*//
    //*--將圖示放進圖示壓縮檔裡面下載回來---*//
    //*--若有更新，只須更改版本號並上傳---*//
    private static ItemBoxController m_instance;
    /// <summary>
    /// Lazily created singleton; the getter runs init on first access, and the setter lets another
    /// instance be swapped in, in which case init is not called for it.
    /// </summary>
    public static ItemBoxController Instance
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new ItemBoxController();
                m_instance.init();
            }
            return m_instance;
        }
        set { m_instance = value; }
    }
    #region --- PREFAB ---
    //道具欄位 圖示
    Dictionary<int, GameObject> ItemLvDic;
    /// <summary>
    /// Filled by initDetailInfoDic from the children of the level panel, keyed by child index;
    /// ItemStarDic holds the "Star" child of each ItemLvDic entry at the same index.
    /// </summary>
    Dictionary<int, GameObject> ItemStarDic;

    /// <summary>
    /// These upgrade-panel caches share child indexes: NextFrameDic, DimonNumDic and BetNumDic are
    /// all looked up through DimonInfoDic[i], so slot i in each refers to the same cost row.
    /// </summary>
    Dictionary<int, GameObject> DimonInfoDic;
    Dictionary<int, GameObject> NextFrameDic;
    Dictionary<int, GameObject> DimonMaskDic;
    Dictionary<int, Text> DimonNumDic;
    Dictionary<int, Text> BetNumDic;
    #endregion
    #region ---Resource Variable---

    /// <summary>
    /// Index into m_DownzipList of the archive currently being downloaded; when it equals the list
    /// count, every queued archive has been fetched.
    /// </summary>
    private int m_Zip_num = 0;
    /// <summary>
    /// Retry counter for the current archive download; reset when the code gives up on one archive
    /// and moves on.
    /// </summary>
    private int m_Zip_ReloadTime = 0;
    /// <summary>
    /// Stays true while the extraction watcher thread keeps polling CheckDepress; the thread's loop
    /// exits once CheckDepress sets it false.
    /// </summary>
    private bool IsDepress;/*--是否有解壓縮資料夾在運作--*/
    /// <summary>
    /// Set when a single missing icon triggers an archive download; while true,
    /// CheckDownLoadSevenZip and checkItemInZip do not start a new pass, and CompareItemList only
    /// appends to the queue.
    /// </summary>
    private bool IsReloading;/*--下載未完成一次下載一次--*/
    /// <summary>
    /// True from the start of a download pass until LoadData or the end of extraction clears it;
    /// SetDonwLoadInfo and checkItemInZip return early while it is set.
    /// </summary>
    public bool IsStartloading = false;
    /// <summary>
    /// Extraction worker created by DecompressThStart; a non-null value stops getSevenZip and
    /// CheckItemInZip from starting another extraction.
    /// </summary>
    Thread th;
    /// <summary>
    /// Polling thread that watches th and advances through the extraction queue;
    /// StartDownLoadSevenZip starts only one at a time.
    /// </summary>
    Thread th_CheckDepress;

    /// <summary>
    /// Item definitions keyed by itemId, rebuilt by LoadData; GetItem fills it on first use.
    /// </summary>
    private Dictionary<string, ItemData> dicItemBox = new Dictionary<string, ItemData>();/*--ItemData資料表--*/
    public static List<ItemList> m_ItemList { private set; get; }/*--取得版控需要資料--*/
    public static ItemList m_ItemListData { private set; get; }/*--取得版控需要資料--*/
    /// <summary>
    /// Icon cache keyed by file name; ClearItemSpriteDic drops it so icons are read from disk again
    /// after an update.
    /// </summary>
    private Dictionary<string, Sprite> m_ItemSpritDic;/*道具圖示圖庫暫存*/
    public bool getIsDepress { get { return IsDepress; } }
    #endregion
    //*--checkAccountpackItem 所需欄位---*//
    private bool IsRefreshAccountpack;
    /// <summary>
    /// Write-only switch; while it is true, IsCanAskAccountpack reports false.
    /// </summary>
    public bool setIsRefreshAccountpack { set { IsRefreshAccountpack = value; } }

    public bool IsCanAskAccountpack()
    {
        return !IsRefreshAccountpack;
    }
    private int GameCard_MaxBet = 0;
    #region ---取得呼叫是否有圖片轉換function---

    private ItemBoxUI m_ItemBoxUI;
    /// <summary>
    /// Downloaded files and extracted icons live here; the path already ends with a slash, so names
    /// are appended directly.
    /// </summary>
    string SavePath = Application.persistentDataPath + "/ItemIcon/";
    /// <summary>
    /// Backup location used by MoveFileToTemp and MoveTempFileToUser.
    /// </summary>
    string Temp_SavePath = Application.streamingAssetsPath + "/ItemIcon/";
    /// <summary>
    /// Base URL for itemList.json, itemData.json and the archives, chosen by SetDonwLoadInfo from
    /// the link mode.
    /// </summary>
    string SevenZipPath = string.Empty;
    /// <summary>
    /// Counts archive downloads triggered by missing icons; checkItemInZip stops at more than 10.
    /// </summary>
    int DownloadTimes = 0;
    /// <summary>
    /// Retries of itemList.json so far; after two, ReLoadItemListJson falls back to the bundled
    /// copy.
    /// </summary>
    int ItemList_DownLoadTimes = 0;
    /// <summary>
    /// Retries of itemData.json so far; after two, ReLoadItemDataJson falls back to LoadData.
    /// </summary>
    int ItemData_DownLoadTimes = 0;
    /// <summary>
    /// Extraction retries for the archive at the head of the queue, reset when that archive is
    /// dropped.
    /// </summary>
    int SevenZip_DepressTimes = 0;
    /// <summary>
    /// One-element progress array passed to the 7z extractor.
    /// </summary>
    int[] progress = new int[1];
    /// <summary>
    /// Result code of the last extraction; DecompressThStart resets it to 0, and CheckDepress
    /// treats 1 as success.
    /// </summary>
    int DepressStatus = 0;
    /// <summary>
    /// Queue of archive names to fetch and then extract; downloads walk it by m_Zip_num, while
    /// extraction always takes index 0 and removes it when done.
    /// </summary>
    private List<string> m_DownzipList = new List<string>();/*--壓縮檔空間--*/
    private List<byte[]> m_zipBytes = new List<byte[]>();/*--壓縮檔空間--*/

    #endregion
    #region ---抽加次用 ---
    /// <summary>
    /// Serial number of the item card armed for the next spin; empty means no card is in use, which
    /// is what IsUseGameCard reports.
    /// </summary>
    private string GameCardSn = string.Empty;/*--抽加次kye 的 sn--*/
    /// <summary>
    /// Chooses the loading-screen coroutine runner instead of the normal one for itemList and
    /// archive downloads.
    /// </summary>
    private bool IsLoadingStage = true;/*--是否為開場畫面--*/
    #endregion
    public string GetGameCardSn { get { return GameCardSn; } }
    public int getGameCard_MaxBet { get { return GameCard_MaxBet; } set { GameCard_MaxBet = value; } }
    /// <summary>
    /// True whenever IsSlotItemCanUse has stored a serial number and nothing has cleared it since.
    /// </summary>
    public bool IsUseGameCard { get { return !string.IsNullOrEmpty(GetGameCardSn) ? true : false; } }
    #region ----UI相關--

    /// <summary>
    /// Format string with one placeholder, filled with a bet value or "--" in the upgrade panel.
    /// </summary>
    private string BetText = StringTable_AMFConfig.instance.GetString(60200476);

    /// <summary>
    /// 伺服端提供背包列表
    /// </summary>
    private List<SSimpleItem> m_ShowItemList = new List<SSimpleItem>();
    /// <summary>
    /// Display list for the account page, rebuilt by UpdateItemList and handed to
    /// userData.ShowItemList_Account.
    /// </summary>
    private List<SSimpleItem> m_ShowItemList_Account = new List<SSimpleItem>();
    Dictionary<int, ItemBoxEntry> m_ItemObjDic = new Dictionary<int, ItemBoxEntry>();/*包含全部道具*/

    public Dictionary<int, ItemBoxEntry> getItemObjDic { get { return m_ItemObjDic; } }/*包含全部道具*/

    /// <summary>
    /// Must run before initDetailInfoDic, setUpgradeInfo, getItemListGridGoup_List or the VIP
    /// prompt, since they all read m_ItemBoxUI.
    /// </summary>
    public void SetItemBoxUI()
    {
        m_ItemBoxUI = UIManager.instance.GetUI<ItemBoxUI>(true);
    }

    public bool ishaveGoldCoinCard { get { return haveGoldCoinCard; } }
    private bool haveGoldCoinCard = false;

    #endregion

    /// <summary>
    /// Active buff card; any value other than none makes IsSlotItemCanUse return 6.
    /// </summary>
    public BuffCardType now_BuffType;/*--現在已經使用的end-cazrd*/

    /// <summary>
    /// High-bet-key effect spawned by OpenHighKeyEffect and destroyed by HideHighKeyEffect.
    /// </summary>
    private GameObject prefabGameObject;

    /// <summary>
    /// 開始時初始化
    /// </summary>
    public void init()
    {
        // Only the icon-download and itemList retry counters are reset here; the other counters
        // keep their values.
        DownloadTimes = 0;
        ItemList_DownLoadTimes = 0;
    }

    /// <summary>
    /// Rebuilds one page's display list from userData, dropping expired items and appending the
    /// sorted dictionary after the unsorted entries.
    /// </summary>
    public void UpdateItemList(ItemBoxUI.PageType type = ItemBoxUI.PageType.AccountBackpack)
    {
        // Game time on the same scale as refine end times, used to decide whether an item has
        // expired.
        long NowSecond = User.instance.GameTime;
        // Cleared only for the character page, where it is set again if any listed item has class
        // 5.
        if (type == ItemBoxUI.PageType.CharacterBackpack) haveGoldCoinCard = false;
        switch (type)
        {
            case ItemBoxUI.PageType.AccountBackpack:
                // The backward loop lets RemoveAt run without skipping entries, and it also means
                // the unsorted items appear in reverse list order.
                m_ShowItemList_Account.Clear();
                if (User.instance.userData.UnSortItemList_Account.Count > 0)
                {
                    //拿掉過期道具
                    for (int a = User.instance.userData.UnSortItemList_Account.Count - 1; a >= 0; a--)
                    {
                        long RefineEndTime = User.instance.userData.UnSortItemList_Account[a].getRefineEndTime();
                        int RefineLevel = User.instance.userData.UnSortItemList_Account[a].getRefineLevel();

                        // Expired means a nonzero refine end time earlier than now on an item with
                        // refine level 0; refined items never expire here. Example: end 100, now
                        // 150, level 0 drops the item, but level 2 keeps it.
                        if (RefineEndTime != 0 && RefineEndTime < NowSecond && RefineLevel == 0)
                        {
                            User.instance.userData.UnSortItemList_Account.RemoveAt(a);
                            continue;
                        }

                        m_ShowItemList_Account.Add(User.instance.userData.UnSortItemList_Account[a]);
                    }
                }

                //-------以下為依照規則排序用------
                if (User.instance.userData.SortItemDic_Account.Count >= 0)
                {
                    // Sorted by class id, then item id, refine level, refine end time and expiry
                    // time. Unknown ids get class 9999 from GetItem and are sorted under that
                    // value.
                    List<KeyValuePair<string, SSimpleItem>> myListResult = new List<KeyValuePair<string, SSimpleItem>>(User.instance.userData.SortItemDic_Account.OrderBy(e => GetItem(e.Value.getItemId()).classId).ThenBy(e => e.Value.getItemId()).ThenBy(e => e.Value.getRefineLevel()).ThenBy(e => e.Value.getRefineEndTime()).ThenBy(e => e.Value.getExpireTime()));
                    for (int i = 0; i < myListResult.Count; i++)
                    {
                        m_ShowItemList_Account.Add(myListResult[i].Value);
                    }
                }
                // The shared userData field now refers to this controller's list, so later
                // rebuilds of the list change what it holds.
                User.instance.userData.ShowItemList_Account = m_ShowItemList_Account;
                break;
            case ItemBoxUI.PageType.CharacterBackpack:

                // Unlike the account page, expired entries stay in UnSortItemList; only
                // UnSortItemDic is updated for them.
                m_ShowItemList.Clear();
                if (User.instance.userData.UnSortItemList.Count > 0)
                {
                    //拿掉過期道具
                    for (int i = User.instance.userData.UnSortItemList.Count - 1; i >= 0; i--)
                    {
                        long RefineEndTime = User.instance.userData.UnSortItemList[i].getRefineEndTime();
                        int RefineLevel = User.instance.userData.UnSortItemList[i].getRefineLevel();

                        // Same expiry rule as the account page; an expired entry already in
                        // UnSortItemDic is written back when its count is positive and removed
                        // otherwise.
                        if (RefineEndTime != 0 && RefineEndTime < NowSecond && RefineLevel == 0)
                        {
                            //過期道具
                            if (User.instance.userData.UnSortItemDic.ContainsKey(User.instance.userData.UnSortItemList[i].getSn()))
                            {
                                if (User.instance.userData.UnSortItemList[i].count > 0)
                                {
                                    User.instance.userData.UnSortItemDic[User.instance.userData.UnSortItemList[i].getSn()] = User.instance.userData.UnSortItemList[i];
                                }
                                else
                                {
                                    User.instance.userData.UnSortItemDic.Remove(User.instance.userData.UnSortItemList[i].getSn());
                                }
                            }

                            continue;
                        }

                        // Each live entry is upserted into UnSortItemDic by serial number, so that
                        // dictionary reflects the latest copy.
                        m_ShowItemList.Add(User.instance.userData.UnSortItemList[i]);

                        if (!User.instance.userData.UnSortItemDic.ContainsKey(User.instance.userData.UnSortItemList[i].getSn()))
                            User.instance.userData.UnSortItemDic.Add(User.instance.userData.UnSortItemList[i].getSn(), User.instance.userData.UnSortItemList[i]);
                        else
                            User.instance.userData.UnSortItemDic[User.instance.userData.UnSortItemList[i].getSn()] = User.instance.userData.UnSortItemList[i];
                        ItemData a_ItemData = GetItem(User.instance.userData.UnSortItemList[i].getItemId());
                        // Class 5 marks a gold coin card. The flag is reset at the start of each
                        // character backpack update and set by either list.
                        if (a_ItemData.classId == 5)
                        {
                            haveGoldCoinCard = true;
                        }
                    }
                }
                //-------以下為依照規則排序用------
                if (User.instance.userData.SortItemDic.Count >= 0)
                {
                    // Same ordering as the account page; the gold coin flag is checked again here
                    // because sorted items also count.
                    List<KeyValuePair<string, SSimpleItem>> myListResult = new List<KeyValuePair<string, SSimpleItem>>(User.instance.userData.SortItemDic.OrderBy(e => GetItem(e.Value.getItemId()).classId).ThenBy(e => e.Value.getItemId()).ThenBy(e => e.Value.getRefineLevel()).ThenBy(e => e.Value.getRefineEndTime()).ThenBy(e => e.Value.getExpireTime()));
                    for (int i = 0; i < myListResult.Count; i++)
                    {
                        m_ShowItemList.Add(myListResult[i].Value);
                        ItemData a_ItemData = GetItem(myListResult[i].Value.getItemId());
                        if (a_ItemData.classId == 5)
                        {
                            haveGoldCoinCard = true;
                        }
                    }



                }
                // Crystals are not stored as an item, so a pseudo-item with id "CRYSTAL" carrying
                // the balance is appended after every real item.
                if (User.instance.userData.Crystal > 0)
                {
                    SSimpleItem ss = new SSimpleItem();
                    ss.setCount(User.instance.userData.Crystal);
                    ss.setItemId("CRYSTAL");
                    m_ShowItemList.Add(ss);
                }
                User.instance.userData.ShowItemList_Character = m_ShowItemList;
                break;
        }
    }
    /// <summary>
    /// Dropping the caches makes the next initDetailInfoDic rebuild them from the current UI
    /// children.
    /// </summary>
    public void clearDetailInfoDic()
    {
        ItemLvDic = null;
        ItemStarDic = null;
        DimonInfoDic = null;
        NextFrameDic = null;
        DimonMaskDic = null;
        DimonNumDic = null;
        BetNumDic = null;
    }
    /// <summary>
    /// On first use, or after clearDetailInfoDic, each cache is built from UI children keyed by
    /// child index; later calls only reset visibility and text to the default state.
    /// </summary>
    public void initDetailInfoDic()
    {
        // The add-then-assign pair leaves exactly one entry per index, whether or not the key was
        // already there.
        if (ItemLvDic == null || ItemLvDic.Count == 0)
        {
            ItemLvDic = new Dictionary<int, GameObject>();
            for (int i = 0; i < m_ItemBoxUI.getItemLv.transform.childCount; i++)
            {
                GameObject go = m_ItemBoxUI.getItemLv.transform.GetChild(i).gameObject;
                go.SetActive(false);

                if (!ItemLvDic.ContainsKey(i))
                    ItemLvDic.Add(i, go);
                ItemLvDic[i] = go;
            }
        }
        else
        {
            foreach (GameObject go in ItemLvDic.Values)
            {
                go.SetActive(false);
            }
        }

        if (ItemStarDic == null || ItemStarDic.Count == 0)
        {
            ItemStarDic = new Dictionary<int, GameObject>();
            // Built from ItemLvDic, so ItemLvDic must be filled first.
            for (int i = 0; i < ItemLvDic.Count; i++)
            {
                GameObject go = ItemLvDic[i].transform.Find("Star").gameObject;
                go.SetActive(false);

                if (!ItemStarDic.ContainsKey(i))
                    ItemStarDic.Add(i, go);
                ItemStarDic[i] = go;
            }
        }
        else
        {
            foreach (GameObject go in ItemStarDic.Values)
            {
                go.SetActive(false);
            }
        }

        if (DimonInfoDic == null || DimonInfoDic.Count == 0)
        {
            DimonInfoDic = new Dictionary<int, GameObject>();

            // A freshly built DimonInfoDic keeps each child's current active state; only the reuse
            // branch forces every row on.
            for (int i = 0; i < m_ItemBoxUI.getDimonInfo.transform.childCount; i++)
            {
                GameObject go = m_ItemBoxUI.getDimonInfo.transform.GetChild(i).gameObject;

                if (!DimonInfoDic.ContainsKey(i))
                    DimonInfoDic.Add(i, go);
                DimonInfoDic[i] = go;
            }
        }
        else
        {
            foreach (GameObject go in DimonInfoDic.Values)
            {
                go.SetActive(true);
            }
        }

        if (NextFrameDic == null || NextFrameDic.Count == 0)
        {
            NextFrameDic = new Dictionary<int, GameObject>();
            // Indexed through DimonInfoDic, so that cache must already hold every child index.
            for (int i = 0; i < m_ItemBoxUI.getDimonInfo.transform.childCount; i++)
            {
                GameObject go = DimonInfoDic[i].transform.Find("NextFrame").gameObject;
                go.SetActive(false);

                if (!NextFrameDic.ContainsKey(i))
                    NextFrameDic.Add(i, go);
                NextFrameDic[i] = go;
            }
        }
        else
        {
            foreach (GameObject go in NextFrameDic.Values)
            {
                go.SetActive(false);
            }
        }

        if (DimonNumDic == null || DimonNumDic.Count == 0)
        {
            DimonNumDic = new Dictionary<int, Text>();

            for (int i = 0; i < DimonInfoDic.Count; i++)
            {
                Text text = DimonInfoDic[i].transform.Find("DimonNum/Num").GetComponent<Text>();

                if (!DimonNumDic.ContainsKey(i))
                    DimonNumDic.Add(i, text);
                DimonNumDic[i] = text;
            }
        }
        else
        {
            foreach (Text text in DimonNumDic.Values)
            {
                // "--" is the placeholder for a cost that does not apply.
                text.text = "--";
            }
        }

        if (BetNumDic == null || BetNumDic.Count == 0)
        {
            BetNumDic = new Dictionary<int, Text>();

            for (int i = 0; i < DimonInfoDic.Count; i++)
            {
                Text text = DimonInfoDic[i].transform.Find("BetNum").GetComponent<Text>();

                if (!BetNumDic.ContainsKey(i))
                    BetNumDic.Add(i, text);
                BetNumDic[i] = text;
            }
        }
        else
        {
            foreach (Text text in BetNumDic.Values)
            {
                text.text = string.Format(BetText, "--");
            }
        }

        // Masks start visible; setUpgradeInfo hides only the one for the next level.
        if (DimonMaskDic == null || DimonMaskDic.Count == 0)
        {
            DimonMaskDic = new Dictionary<int, GameObject>();
            for (int i = 0; i < m_ItemBoxUI.getDimonMask.transform.childCount; i++)
            {
                GameObject go = m_ItemBoxUI.getDimonMask.transform.GetChild(i).gameObject;
                go.SetActive(true);

                if (!DimonMaskDic.ContainsKey(i))
                    DimonMaskDic.Add(i, go);
                DimonMaskDic[i] = go;
            }
        }
        else
        {
            foreach (GameObject go in DimonMaskDic.Values)
            {
                go.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Requires initDetailInfoDic first. BetList[0] is not shown: slot i displays BetList[i + 1],
    /// so the number of level slots is BetList.Length - 1. Example: BetList of length 4 gives 3
    /// slots, and slot 0 shows BetList[1].
    /// </summary>
    public void setUpgradeInfo(int nowLv, int[] costList, bool isUpgrade, int[] BetList)
    {
        // A null BetList gives 0 slots, which hides every level row and leaves the info rows as
        // they were.
        int lvLen = BetList != null ? BetList.Length - 1 : 0;
        for (int k = 0; k < ItemLvDic.Count; k++)
        {
            if (k < lvLen)
                ItemLvDic[k].SetActive(true);
            else
                ItemLvDic[k].SetActive(false);
        }

        // The first nowLv stars are lit; for nowLv 2, stars 0 and 1 show.
        for (int k = 0; k < ItemStarDic.Count; k++)
        {
            if (k < nowLv)
            {
                // On an upgrade, only the newest star flashes: its Flash image fades to 0.8 alpha
                // over 0.3 s, yoyos for 6 loops, then fades out.
                if (isUpgrade == true && k == nowLv - 1)
                {
                    // Copied into a local so the completion lambda keeps this star's index rather
                    // than the loop variable.
                    int starIndex = k;
                    ItemStarDic[starIndex].transform.Find("Flash").GetComponent<Image>().DOFade(0.8f, 0.3f).SetLoops(6, LoopType.Yoyo).OnComplete(() =>
                    {
                        ItemStarDic[starIndex].transform.Find("Flash").GetComponent<Image>().DOFade(0f, 0.3f);
                    });
                }

                ItemStarDic[k].SetActive(true);
            }
            else
            {
                ItemStarDic[k].SetActive(false);
            }
        }

        //設定下次升級所需的game card次數 以及 下級投注要求
        for (int i = 0; i < DimonNumDic.Count; i++)
        {
            if (costList != null)
            {
                if (i < lvLen)
                {
                    // The cost for slot i comes from costList[i] and is shown only within the slot
                    // count.
                    DimonNumDic[i].text = costList[i].ToString();
                }
                else
                {
                    DimonNumDic[i].text = "--";
                }
            }
            else
            {
                DimonNumDic[i].text = "--";
            }
        }
        for (int i = 0; i < BetNumDic.Count; i++)
        {
            if (BetList != null)
            {
                if (i + 1 < BetList.Length)
                {
                    // A zero bet requirement is shown as "--" instead of 0.
                    if (BetList[i + 1] == 0)
                        BetNumDic[i].text = string.Format(BetText, "--");
                    else
                        BetNumDic[i].text = string.Format(BetText, BetList[i + 1].ToString());
                }
                else
                {
                    BetNumDic[i].text = string.Format(BetText, "--");
                }
            }
            else
            {
                BetNumDic[i].text = string.Format(BetText, "--");
            }
        }
        if (lvLen != 0)
        {
            for (int i = 0; i < DimonInfoDic.Count; i++)
            {
                if (i < lvLen)
                {
                    DimonInfoDic[i].SetActive(true);
                }
                else
                {
                    DimonInfoDic[i].SetActive(false);
                }
            }
            // Marks the next level: with 3 slots and nowLv 1, NextFrame 1 is shown and mask 1 is
            // hidden; at the top level nothing is marked.
            if (lvLen > nowLv)
            {
                NextFrameDic[nowLv].SetActive(true);
                DimonMaskDic[nowLv].SetActive(false);
            }
        }
    }

    public void clearItemObjDic()
    {
        m_ItemObjDic.Clear();
    }

    /// <summary>
    /// Returns a copy of the page's display list padded with "Nothing" placeholders so the grid
    /// fills whole rows of 5, with at least 20 cells.
    /// </summary>
    public List<SSimpleItem> getItemListGridGoup_List(ItemBoxUI.PageType tagType)
    {
        List<SSimpleItem> List = null;
        switch (tagType)
        {
            case ItemBoxUI.PageType.AccountBackpack:
                List = new List<SSimpleItem>(m_ShowItemList_Account);
                break;
            case ItemBoxUI.PageType.CharacterBackpack:
                List = new List<SSimpleItem>(m_ShowItemList);
                break;
        }

        // Short lists are padded to 20 cells and the row count is set to 4; for 7 items, 13
        // placeholders are added.
        if (List.Count < 20)
        {
            m_ItemBoxUI.getRowCountPage = 4;
            for (int i = List.Count; i < 20; i++)
            {
                SSimpleItem a_SSimpleItem = new SSimpleItem();
                a_SSimpleItem.setCount(0);
                a_SSimpleItem.setItemId("Nothing");
                a_SSimpleItem.setRefineEndTime(0);
                a_SSimpleItem.setRefineLevel(0);
                a_SSimpleItem.setSn("0");
                List.Add(a_SSimpleItem);
            }
        }
        else
        {
            // Otherwise the list is padded to the next multiple of 5: 23 items give a = 2 and 25
            // cells. When the count is already a multiple of 5, a is 5, nothing is added, and the
            // row count is still set to 5.
            int a = 5 - (List.Count % 5);
            m_ItemBoxUI.getRowCountPage = a;
            if (a < 5)
                for (int i = 0; i < a; i++)
                {
                    SSimpleItem a_SSimpleItem = new SSimpleItem();
                    a_SSimpleItem.setCount(0);
                    a_SSimpleItem.setItemId("Nothing");
                    a_SSimpleItem.setRefineEndTime(0);
                    a_SSimpleItem.setRefineLevel(0);
                    a_SSimpleItem.setSn("0");
                    List.Add(a_SSimpleItem);
                }
        }
        return List;
    }
    /// <summary>
    /// 物品使用時的狀態-1出現異常訊息-2遊戲執行中-3貨幣不夠-4等級不足-5UI下載失敗-6已有buff卡
    /// </summary>
    /// <param name="ItemData"></param>
    /// <returns></returns>
    public int IsSlotItemCanUse(SSimpleItem ItemData)
    {
        // Return codes: 1 usable, 0 not allowed in this game or in the lobby, 2 a round is in
        // progress, 3 not enough coins, 4 refine level 0, 5 game interface missing, 6 a buff is
        // already active. The checks run in this order, and the first failure returns.
        int IsCanUse = 1;
        // Cleared up front so a failed check never leaves a previous card armed.
        GameCardSn = string.Empty;
        /*--判斷是否為進入遊戲------------------------------------*/
        if (GameManager.instance.IsPlayingInBetState())
        {
            /*--遊戲執行中--*/
            IsCanUse = 2;
            return IsCanUse;
        }

        if (ItemData.getRefineLevel() == 0)
        {
            IsCanUse = 4;
            GameCardSn = string.Empty;
            return IsCanUse;
        }

        ItemData Card_Data = GetItem(ItemData.getItemId());
        /*--判斷指定道具在指定遊戲才能使用------------------------*/
        //useGame是指明這個道具能不能用
        //notUseGames 是針對1元和bonus中的特定桌艙而說的
        if (string.IsNullOrEmpty(Card_Data.useGame))
        {
            for (int i = 0; i < Card_Data.notUseGames.Length; i++)
            {
                if (User.instance.GameName == Card_Data.notUseGames[i])
                {
                    IsCanUse = 0;
                    GameCardSn = string.Empty;
                    return IsCanUse;
                }
            }

        }
        else if (User.instance.GameName != Card_Data.useGame)
        {

            IsCanUse = 0;
            GameCardSn = string.Empty;
            return IsCanUse;
        }
        /*--判斷是否在廳內------------------------------------------*/
        if (User.instance.ModuleID == User.instance.LobbyModuleID)
        {
            IsCanUse = 0;
            GameCardSn = string.Empty;
            return IsCanUse;
        }
        /*--判斷是否有下載UI----------------------------------------*/
        if (ItemData.getItemId() != BuffCardType.ADVANCED_BET_KEY.ToString())
        {
            // When preloaded, the manager's own flags decide between codes 2 and 3.
            if (GlobalManager.m_Is3DPreload)
            {
                var itemCard = GlobalManager.itemCard;
                if (itemCard == null)//物品卡管理器為null
                {
                    IsCanUse = 5;
                    return IsCanUse;
                }
                else
                {
                    if (!itemCard.isCanUse)//遊戲執行中無法使用
                    {
                        IsCanUse = 2;
                        return IsCanUse;
                    }
                    if (!itemCard.isMoneyEnough)//余额余额不足无法使用
                    {
                        IsCanUse = 3;
                        return IsCanUse;
                    }
                }
            }
            else
            {
                ItemCardInterface SlotGameInterface = null;
                SlotGameInterface = MainStageUI.GameInterface as ItemCardInterface;

                if (SlotGameInterface == null)
                {
                    IsCanUse = 5;
                    return IsCanUse;
                }
                // The required balance is the bet count times a multiplier picked by refine level:
                // level 3 picks 5, so a bet count of 100 needs 500 coins.
                int[] getDimond = { 0, 1, 3, 5, 10, 20 };
                int count = SlotGameInterface.m_betCount * getDimond[ItemData.getRefineLevel()];
                if (User.instance.userData.CurrentGainRateCoins < count)/*--判斷金額是否足夠---*/
                {
                    IsCanUse = 3;
                    return IsCanUse;
                }
            }
        }
        // Only one buff at a time; SetNowBuffType resets it to none.
        if (now_BuffType != BuffCardType.none)
        {
            /*--判斷是否已經buff過了----------------------*/
            IsCanUse = 6;
            return IsCanUse;
        }
        IsCanUse = 1;
        // Only non-advanced-key cards are armed through GameCardSn; the advanced key is tracked
        // through now_BuffType instead.
        if (ItemData.getItemId() != BuffCardType.ADVANCED_BET_KEY.ToString())
            GameCardSn = ItemData.getSn();

        return IsCanUse;
    }

    /// <summary>
    /// 抽加次條件-等級不足、款余額不足時會跳出系統提示
    /// </summary>
    /// <param name="itemId">道具Id</param> 
    public bool IsItemCadrCanUse(string itemId)
    {
        // Unlike IsSlotItemCanUse, this reports each failure to the player with a message box and
        // returns only a yes/no.
        bool IsCanUse = false;
        ItemData itemData = GetItem(itemId);

        if (GameManager.instance.IsPlayingInBetState())
        {
            SystemWindow(StringTable_AMFConfig.instance.GetString(8000160), MessageBoxType.BOX_OK);
            IsCanUse = false;
            return IsCanUse;
        }

        if (User.instance.userData.Level < itemData.useLevel)
        {
            SystemWindow(StringTable_AMFConfig.instance.GetString(6003101), MessageBoxType.BOX_OK);
            IsCanUse = false;
            return IsCanUse;
        }

        // A VIP shortfall shows a yes/no box that passes CloseItemBoxToDeposite as a callback.
        if (User.instance.userData.VIP < itemData.useVipLevel)
        {
            MessageBoxUI SystemUi = UIManager.instance.GetUI<MessageBoxUI>(true);
            string tip = String.Format(StringTable_AMFConfig.instance.GetString(6003102), itemData.useVipLevel);
            //前往存款
            SystemUi.ShowSystemWindow(tip, MessageBoxType.BOX_YES_NO,
                null, m_ItemBoxUI.CloseItemBoxToDeposite);
            IsCanUse = false;
            return IsCanUse;
        }
        IsCanUse = true;
        return IsCanUse;
    }

    /// <summary>
    /// 清除收藏到的道具icon
    /// </summary>
    public void ClearItemSpriteDic()
    {
        if (m_ItemSpritDic != null)
        {
            m_ItemSpritDic.Clear();
        }
        m_ItemSpritDic = null;
    }
    /// <summary>
    /// 開啟wild card 用
    /// </summary>
    /// <param name="itemId"></param>
    public void SetNowBuffType(string itemId)
    {
        // Null or empty ids clear the buff, and so does any id other than ADVANCED_BET_KEY.
        if (string.IsNullOrEmpty(itemId))
        {
            now_BuffType = BuffCardType.none;
            return;
        }

        switch (itemId)
        {
            //>此為高級投注道具
            case "ADVANCED_BET_KEY":
                now_BuffType = BuffCardType.ADVANCED_BET_KEY;
                // The effect attaches to the slot game's bet text, so it is only shown when the
                // current game interface is an ItemCardInterface.
                OpenHighKeyEffect();
                break;
            //>預設
            default:
                now_BuffType = BuffCardType.none;
                break;
        }

    }

    /// <summary>
    /// 揪到wild card和start game card, 以下要有取消遊戲卡功能
    /// </summary>
    public void OpenCancelGameCardBtn(SSimpleItem ItemData)
    {
        ItemAnimUI itemAnimUi = UIManager.instance.GetUI<ItemAnimUI>(true);
        itemAnimUi.OpenCancelGameCardBtn(ItemData);
    }

    /// <summary>
    /// 關掉取消遊戲卡的功能
    /// </summary>
    public void CloseCancelGameCardBtn(bool IsSpin = true, bool is3DGame = false)
    {
        // Does nothing unless a card is armed.
        if (!IsUseGameCard) { return; }
        ItemAnimUI itemAnimUi = UIManager.instance.GetUI<ItemAnimUI>(true);
        // For 3D games the button closes and the card is disarmed without touching the slot
        // interface.
        if (is3DGame)
		{
            itemAnimUi.CloseCancelGameCardBtn();
            GameCardSn = string.Empty;
            return;
        }

        ItemCardInterface SlotGameInterface = MainStageUI.GameInterface as ItemCardInterface;
        if (SlotGameInterface == null)
        {
            // If the cast fails, the method returns before clearing GameCardSn, so the card stays
            // armed.
            Debuger.LogError("CloseCancelGameCardBtn() --- ItemCardInterface轉型失敗");
            return;
        }
        itemAnimUi.CloseCancelGameCardBtn();
        GameCardSn = string.Empty;
        //at 第一次抽滿效果關掉時，還要將金錢重置回去
        if (!IsSpin)
        {
            // A false IsSpin means the card was cancelled rather than consumed, so the temporary
            // bet count is restored.
            SlotGameInterface.resetTempBetCount();
        }
    }
    Action ResetTempBetCountAction;
    /// <summary>
    /// Stores the callback only; nothing here invokes it.
    /// </summary>
    public void setTempBetCountAction(Action action)
    {
        ResetTempBetCountAction = action;
    }
    public void OpenHighKeyEffect()
    {
        ItemCardInterface SlotGameInterface = null;
        SlotGameInterface = MainStageUI.GameInterface as ItemCardInterface;

        if (SlotGameInterface == null)
        {
            return;
        }

        // The prefab is zeroed in position and given unit scale under the bet text so it overlays
        // that label.
        prefabGameObject = UnityEngine.Object.Instantiate(ResourceCenter.instance.getResource("HighKey_2", ".prefab", "Prefabs/UI/") as GameObject);
        prefabGameObject.transform.SetParent(SlotGameInterface.BetText.transform);
        prefabGameObject.transform.localPosition = Vector3.zero;
        prefabGameObject.transform.localScale = Vector3.one;
    }

    public void HideHighKeyEffect()
    {
        UnityEngine.Object.Destroy(prefabGameObject);
        prefabGameObject = null;
    }

    /// <summary>
    /// Starts a full update pass unless one is already running: the icon cache is cleared, the
    /// folder is ensured, and the base URL is chosen before CheckDownLoadSevenZip runs.
    /// </summary>
    public void SetDonwLoadInfo(bool isloading)
    {
        if (IsStartloading == true)
        {
            return;
        }

        //清除暫存圖片
        ClearItemSpriteDic();

        m_Zip_num = 0;
        Debuger.Log("ppath: " + SavePath);
        if (!Directory.Exists(Application.persistentDataPath + "/ItemIcon"))
        {
            Directory.CreateDirectory(Application.persistentDataPath + "/ItemIcon");
        }

        switch (UtilityConfig.GetGameSetting().e_LinkMode)
        {
            case LinkMode.ALPHA:
                SevenZipPath = UtilityConfig.Item_URL_ALPHA + "ItemList/";
                break;
            case LinkMode.BETA:
                SevenZipPath = UtilityConfig.Item_URL_BETA + "ItemList/";
                break;
            // Formal link mode uses the release URL only for FORMAL_QA builds and the formal URL
            // for every other release type.
            case LinkMode.FORMAL:
                if (UtilityConfig.GetGameSetting().e_GameRelease != GameRelease.FORMAL_QA)
                {
                    SevenZipPath = UtilityConfig.Item_URL_FORMAL + "ItemList/";
                }
                else
                {
                    SevenZipPath = UtilityConfig.Item_RELEASE + "ItemList/";
                }
                break;
        }

        CheckDownLoadSevenZip(isloading);
    }

    /*--當Icon圖片沒有的時候再去呼叫--*/
    public void CheckItemInZip(string fileName)
    {
        // Ignored while an extraction thread exists, so a missing icon cannot start a second pass
        // during extraction.
        if (th != null)
        {
            return;
        }

        checkItemInZip(fileName);

    }

    /*--取得物件資料--*/
    public ItemData GetItem(string ItemID)
    {
        // "Thank" returns null rather than a placeholder, so callers that dereference the result
        // must avoid that id.
        if (ItemID == "Thank")
        {
            return null;
        }
        // The first lookup loads the table from disk or Resources.
        if (dicItemBox.Count == 0)
        {
            LoadData();
        }

        if (dicItemBox.ContainsKey(ItemID))
        {
            return dicItemBox[ItemID];
        }
        else
        {
            // A miss reloads the whole table once in case itemData.json has changed since the last
            // load; each miss repeats that read.
            Debuger.Log("Can not find ItemID : " + ItemID);
            /*--當有道具資料又沒有的時候--*/
            LoadData();
            if (dicItemBox.ContainsKey(ItemID))
            {
                return dicItemBox[ItemID];
            }
        }
        /*--如果沒有找到道具的話，就回傳9999給他--*/
        return new ItemData() { classId = 9999 };
    }

    /// <summary>
    /// 取得圖示
    /// </summary>
    /// <param name="fileName"></param>
    public Sprite getItemIcon(string fileName)
    {
        return LoadItemIcon(fileName);
    }
    /// <summary>
    /// Treasure box names are format strings: type 1 inserts the use level, type 2 inserts the
    /// item's first dynamic value, and other types use the plain name. "N0" adds group separators
    /// per the current culture, so 12000 becomes "12,000" under en-US.
    /// </summary>
    public string getTREASURE_Name(SSimpleItem Item, ItemData itemData)
    {

        //寶箱
        string name = string.Empty;
        string len = string.Empty;
        switch (itemData.treasureBoxType)
        {
            case 1:
                len = itemData.useLevel.ToString("N0");
                name = string.Format(itemData.getItemName(), len);
                break;
            case 2:
                len = ((long)Item.getDynamicValues()[0]).ToString("N0");
                name = string.Format(itemData.getItemName(), len);
                break;
            case 3:
                name = itemData.getItemName();
                break;
            default:
                name = itemData.getItemName();
                break;
        }
        return name;
    }
    /// <summary>
    /// 獲得道具字串
    /// </summary>
    /// <param name="_Item"></param>
    /// <returns></returns>
    public string additemString(SSimpleItem _Item)
    {
        string name = string.Empty;
        ItemData g_class = GetItem(_Item.getItemId());

        string ItemName = string.Empty;
        if (g_class.classId == 8 || g_class.classId == 5)
        {
            string times = ((long)_Item.getDynamicValues()[0]).ToString("N0");
            ItemName = string.Format(g_class.getItemName(), times);
        }
        else if (g_class.classId == 9)//如果是寶箱
        {
            ItemName = getTREASURE_Name(_Item, g_class);
        }
        else
        {
            ItemName = g_class.getItemName();
        }

        if (g_class.classId == 6)//確認這是buff卡
        {
            name = string.Format(StringTable_AMFConfig.instance.GetString(6003104), _Item.getRefineLevel(), ItemName, _Item.getCount()) + "\n";
        }
        else
        {
            name = string.Format(StringTable_AMFConfig.instance.GetString(6003105), ItemName, _Item.getCount()) + "\n";
        }


        return name;
    }

    /*--防止取不到itemId----*/
    public string getItemName(SSimpleItem _Item)
    {
        ItemData itemBasic = GetItem(_Item.getItemId());
        string ItemName = string.Empty;
        string times = string.Empty;
        if (itemBasic == null)
        {
            Debuger.LogError("QUANOTRA setItemInfo itemBasic is null");
            return ItemName;
        }

        switch (itemBasic.classId)
        {
            case 5:
            case 8:
                // Here the dynamic value is converted to int, while additemString casts it to
                // long.
                times = System.Convert.ToInt32(_Item.getDynamicValues()[0]).ToString("N0");
                ItemName = string.Format(itemBasic.getItemName(), times);
                break;
            case 9:
                ItemName = getTREASURE_Name(_Item, itemBasic);
                break;
            case 6:
                // The advanced bet key is shown without the refine-level prefix other buff cards
                // get.
                if (_Item.itemId == "ADVANCED_BET_KEY")
                {
                    ItemName = itemBasic.getItemName();
                }
                else
                {
                    ItemName = string.Format(StringTable_AMFConfig.instance.GetString(6010012), _Item.getRefineLevel(), itemBasic.getItemName());
                }
                break;
            default:
                ItemName = itemBasic.getItemName();
                break;
        }
        return ItemName;
    }

    /// <summary>
    /// 讀道具icon
    /// </summary>
    private Sprite LoadItemIcon(string fileName)
    {
        // The cache is created lazily because ClearItemSpriteDic sets it to null.
        if (m_ItemSpritDic == null)
        {
            m_ItemSpritDic = new Dictionary<string, Sprite>();
        }
        // Only successful loads and the default sprite are cached, so a missing icon is checked
        // again on disk on each call and shows up once its archive has been extracted.
        if (!string.IsNullOrEmpty(fileName) && m_ItemSpritDic.ContainsKey(fileName))
        {
            return m_ItemSpritDic[fileName];
        }

        Sprite Newsprite = null;
        if (File.Exists(SavePath + fileName))
        {
            byte[] fileBytes = File.ReadAllBytes(SavePath + fileName);
            // LoadImage replaces the size and format given here with those of the decoded file;
            // the (0, 0) pivot puts the sprite's origin at its bottom-left corner.
            Texture2D IconTexture = new Texture2D(144, 144, TextureFormat.DXT5, false);
            ImageConversion.LoadImage(IconTexture, fileBytes);
            Newsprite = Sprite.Create(IconTexture, new Rect(0, 0, IconTexture.width, IconTexture.height), new Vector2(0, 0));
            m_ItemSpritDic.Add(fileName, Newsprite);
        }
        else
        {
            Debuger.LogError("This sprite load fail : " + fileName);
            // A missing file asks checkItemInZip to fetch the archive that holds it, and the
            // default card sprite is returned meanwhile.
            CheckItemInZip(fileName);
            if (m_ItemSpritDic.ContainsKey("items_img_card00"))
            {
                Newsprite = m_ItemSpritDic["items_img_card00"];
            }
            else
            {
                Newsprite = Resources.Load<Sprite>("Texture/ItemsIcon/items_img_card00");
                m_ItemSpritDic.Add("items_img_card00", Newsprite);
            }
        }
        return Newsprite;
    }

    #region 遠端zip下載處理

    /// <summary>
    /// Loads the saved itemList.json as the baseline for CompareItemList, then downloads a fresh
    /// copy with a timestamp query so the request is not served from a cache.
    /// </summary>
    private void CheckDownLoadSevenZip(bool isLoading)
    {
        if (IsReloading == true)
        {
            return;
        }
        IsStartloading = true;
        // When the saved file is absent or unreadable, the baseline stays empty, so every archive
        // in the fresh list is queued.
        if (m_ItemList == null) m_ItemList = new List<ItemList>();
        else m_ItemList.Clear();

        if (File.Exists(SavePath + "itemList.json"))
        {
            string Json = File.ReadAllText(SavePath + "itemList.json");
            if (ReadJson<List<ItemList>>(Json) != null) { m_ItemList = ReadJson<List<ItemList>>(Json); }
        }
        IsLoadingStage = isLoading;
        Debuger.Log("開始下載ItemList.json");
        if (isLoading)
        {
            Methods.LoadingStartCoroutineWWW(SevenZipPath + "itemList.json?p=" + System.DateTime.Now.ToFileTimeUtc(), getItemListJson);
        }
        else
        {
            Methods.StartCoroutineWWW(SevenZipPath + "itemList.json?p=" + System.DateTime.Now.ToFileTimeUtc(), getItemListJson);
        }
    }

    /*--找出缺少圖示所在的壓縮檔並下載--*/
    private void checkItemInZip(string fileName)
    {
        // A missing icon triggers at most 11 archive downloads per session. Nothing is started
        // while a download pass or a reload is running or when the name is empty.
        if (DownloadTimes > 10 || IsReloading || IsStartloading || string.IsNullOrEmpty(fileName))
        {
            return;
        }
        // Marks a pass as started; the flag is cleared once extraction finishes, or by LoadData.
        IsStartloading = true;
        if (!IsReloading)
        {
            // This line runs whenever the guard above has passed, so the queue, the index and the
            // extraction flag are always reset before a single-icon download.
            m_DownzipList.Clear();
            m_Zip_num = 0;
            IsDepress = false;
        }
        if (m_ItemList == null) m_ItemList = new List<ItemList>();
        else m_ItemList.Clear();

        if (File.Exists(SavePath + "itemList.json"))
        {
            string Json = File.ReadAllText(SavePath + "itemList.json");
            if (ReadJson<List<ItemList>>(Json) != null) { m_ItemList = ReadJson<List<ItemList>>(Json); }
        }
        else
        {
            Debuger.Log("No ItemList.json");
        }

        for (int i = 0; i < m_ItemList.Count; i++)
        {
            if (m_ItemList[i].items == null)
            {
                continue;
            }
            foreach (string item in m_ItemList[i].items)
            {
                if (fileName == item)
                {
                    // An archive already queued is not fetched again for another icon it contains.
                    if (m_DownzipList.Contains(m_ItemList[i].file))
                    {
                        return;
                    }
                    m_DownzipList.Add(m_ItemList[i].file);
                    IsLoadingStage = false;
                    // IsReloading blocks CheckDownLoadSevenZip and makes CompareItemList only
                    // append until extraction ends.
                    IsReloading = true;
                    StartDownLoadSevenZip();
                    DownloadTimes++;
                    return;
                }
            }
        }
        // No archive holds the icon, so nothing was started and later calls are not blocked.
        IsStartloading = false;
    }

    /*從伺服器取得道具list和道具data*/
    private void getItemListJson(WWW www)
    {
        // Every failure path, including a parse exception, goes to ReLoadItemListJson.
        try
        {
            if (www.error != null)
            {
                /*--下載json檔失敗會找預設位置的json檔案來讀取--*/
                Debuger.LogError(String.Format("Load ItemList error. path = {0}, error = {1}", www.url, www.error));
                ReLoadItemListJson();
            }
            else
            {
                if (string.IsNullOrEmpty(www.text))
                {
                    /*-------------取不到JSON檔案，-------------*/
                    Debuger.LogError(www.url + "itemList.json沒有內容");
                    ReLoadItemListJson();
                }
                else
                {
                    List<ItemList> getitemList = new List<ItemList>();
                    // A parse failure leaves an empty list, which queues nothing in
                    // CompareItemList.
                    if (ReadJson<List<ItemList>>(www.text) != null)
                    {
                        getitemList = ReadJson<List<ItemList>>(www.text);
                    }

                    // Compared against the previous baseline before m_ItemList is replaced, and
                    // the new file is written only after that, so changes are detected against the
                    // old copy.
                    CompareItemList(getitemList);
                    m_ItemList = getitemList;
                    /*--將檔案覆蓋掉，改成最新壓縮檔--*/
                    FileWriteAllBytes(SavePath + "itemList.json", www.bytes);
                }
            }

        }
        catch (Exception ex)
        {
            Debuger.LogError(ex.ToString());
            Debuger.LogError(ex.Message);
            ReLoadItemListJson();
        }
    }

    private void AddDownLoadList(string fileName)
    {
        // itemData.json is listed in itemList.json, but it is plain JSON, so it is fetched and
        // loaded straight away instead of joining the archive queue.
        if (fileName == "itemData.json")
        {
            Methods.StartCoroutineWWW(SevenZipPath + "itemData.json?p=" + System.DateTime.Now.ToFileTimeUtc(), getItemDataJson);
        }
        else
        {
            m_DownzipList.Add(fileName);
        }
    }

    /*--重讀ItemList.json,有時候ItemList沒有檔名，會讀不到ItemData,因此須重讀--*/
    private void ReLoadItemListJson()
    {
        // Up to two retries through SetDonwLoadInfo, with IsStartloading cleared so its guard
        // passes; the third failure falls back to the bundled list.
        if (ItemList_DownLoadTimes < 2)
        {
            IsStartloading = false;
            SetDonwLoadInfo(IsLoadingStage);
            ItemList_DownLoadTimes++;
            Debuger.Log("重新下載ItemListJson");
        }
        else
        {
            Debuger.Log("去Resources 找ItemListJson");
            string text = string.Empty;
            UnityEngine.Object pbj = Resources.Load("ItemData/itemList");
            TextAsset binAsset = pbj as TextAsset;
            if (binAsset == null)
            {
                Debuger.LogError("Resources has no file : itemList");
                ShowMessageWindow();
                return;
            }
            else
            {
                /*--去Resources讀json檔--*/
                text = binAsset.text;
                // The baseline is emptied first, so CompareItemList treats every bundled entry as
                // new and queues all of them.
                m_ItemList.Clear();
                List<ItemList> getitemList = ReadJson<List<ItemList>>(text);
                CompareItemList(getitemList);
            }
        }
    }

    private void ReLoadItemDataJson()
    {
        // Two retries, without the timestamp query, then LoadData uses whatever copy is on disk or
        // in Resources.
        if (ItemData_DownLoadTimes < 2)
        {
            Methods.StartCoroutineWWW(SevenZipPath + "itemData.json", getItemDataJson);
            ItemData_DownLoadTimes++;
            Debuger.Log("重新下載ItemListJson");
        }
        else
        {
            LoadData();
        }
    }
    /// <summary>
    /// Entries are matched by position: an entry whose editTime differs, or any entry when
    /// ForceUpdateItemData is set, is queued, and entries past the old count are always queued.
    /// Example: old 3 entries, new 4 with entry 1 edited, queues entries 1 and 3.
    /// </summary>
    private void CompareItemList(List<ItemList> itemList)
    {
        //有重讀，檢查是否有新的道具壓縮檔
        if (!IsReloading)
        {
            m_DownzipList.Clear();
        }

        for (int i = 0; i < itemList.Count; i++)
        {
            if (i < m_ItemList.Count)
            {
                if (m_ItemList[i].editTime != itemList[i].editTime || SelectLanguageUI.ForceUpdateItemData)
                {
                    AddDownLoadList(itemList[i].file);
                }
            }
            else
            {
                AddDownLoadList(itemList[i].file);
            }
        }
        // The force flag is used for one comparison only.
        SelectLanguageUI.ForceUpdateItemData = false;
        // During a single-icon reload the download chain is already running, so it is not started
        // a second time.
        if (!IsReloading)
        {
            StartDownLoadSevenZip();
        }
    }

    /*--下載壓縮檔--*/
    private void getSevenZip(WWW www)
    {
        try
        {
            if (www.error != null)
            {
                Debuger.LogError(m_DownzipList[m_Zip_num] + www.error);
                // A failed archive is retried up to 3 times, then skipped with the counter reset,
                // and the chain moves to the next one.
                if (m_Zip_ReloadTime < 3)
                {
                    m_Zip_ReloadTime++;
                    StartDownLoadSevenZip();
                }
                else
                {
                    m_Zip_ReloadTime = 0;
                    m_Zip_num++;
                    StartDownLoadSevenZip();
                }
            }
            else
            {
                /*-------------文字資訊正常才開始寫檔-------------*/
                Debuger.Log("Down Load Ready");
                // SavePath already ends with a slash, so this path contains two slashes in a row.
                FileWriteAllBytes(SavePath + "/" + m_DownzipList[m_Zip_num], www.bytes);
                www.Dispose();
                www = null;
                // Extraction of the head of the queue can begin while later archives are still
                // downloading; the rest are extracted by CheckDepress.
                if (th == null)
                {
                    // 解壓縮
                    DecompressThStart(SavePath + "/" + m_DownzipList[0], SavePath + "/");
                }
                m_Zip_num++;
                StartDownLoadSevenZip();

            }

        }
        catch (Exception ex)
        {
            Debuger.LogError(ex.ToString());
            Debuger.LogError(ex.Message);

        }
    }
    private void StartDownLoadSevenZip()
    {
        if (m_DownzipList.Count > 0)
        {

            // Reaching the end of the queue switches from downloading to extraction; a watcher
            // thread polls CheckDepress until it clears IsDepress.
            if (m_Zip_num == m_DownzipList.Count)
            {
                IsDepress = true;
                if (th_CheckDepress != null)
                {
                    return;
                }
                th_CheckDepress = new Thread(() =>
                {
                    while (IsDepress)
                    {
                        CheckDepress();
                    }
                });
                th_CheckDepress.Start();
            }
            else
            {
                if (IsLoadingStage)
                {
                    Methods.LoadingStartCoroutineWWW(SevenZipPath + m_DownzipList[m_Zip_num], getSevenZip);
                }
                else
                {
                    Methods.StartCoroutineWWW(SevenZipPath + m_DownzipList[m_Zip_num], getSevenZip);
                }
            }
            Debuger.Log("IsDepress :" + IsDepress);
        }
        else
        {
            //不用更新道具圖片
            th = null;
            th_CheckDepress = null;
            IsDepress = false;
            IsReloading = false;
            IsStartloading = false;

            LoadData();
        }
    }

    /*判斷是否解壓縮完畢，完畢後移除檔案，並把壓縮檔刪除*/
    private void CheckDepress()
    {
        // Called in a tight loop on the watcher thread; it returns at once while no extractor
        // exists or the current one is still running.
        if (IsDepress)
        {
            if (th == null || th.IsAlive)
            {
                return;
            }

            if (m_DownzipList.Count > 0)
            {
                //讀取壓縮檔檔名
                if (File.Exists(SavePath + "/" + m_DownzipList[0]))
                    File.Delete(SavePath + "/" + m_DownzipList[0]);

                // Status 1 counts as success; any other status is retried up to 3 times before the
                // archive is dropped from the queue.
                if (DepressStatus != 1 && SevenZip_DepressTimes < 3)
                {
                    Debuger.LogError("解壓縮失敗，狀態 : " + DepressStatus);
                    DecompressThStart(SavePath + "/" + m_DownzipList[0], SavePath + "/");
                    SevenZip_DepressTimes++;
                }
                else
                {
                    SevenZip_DepressTimes = 0;
                    m_DownzipList.Remove(m_DownzipList[0]);
                    // Returning here leaves the flags set; the next poll finds an empty queue and
                    // takes the reset branch below, which ends the watcher loop.
                    if (m_DownzipList.Count == 0)
                    {
                        return;
                    }
                    // 解壓縮
                    DecompressThStart(SavePath + "/" + m_DownzipList[0], SavePath + "/");
                }
            }
            else
            {
                th = null;
                th_CheckDepress = null;
                IsDepress = false;
                IsReloading = false;
                IsStartloading = false;
            }
        }
    }
    //*---------------------------------------------------------*//
    /*--下載道具描述檔Data--*/
    private void getItemDataJson(WWW www)
    {
        try
        {
            if (www.error != null)
            {
                Debuger.LogError(www.error);
                ReLoadItemDataJson();
            }
            else
            {
                /*-------------文字資訊正常才開始寫檔-------------*/

                Debuger.Log("Down Load ItemDataJson Ready");
                // An empty body is treated like a failed request and retried.
                if (string.IsNullOrEmpty(www.text))
                {
                    /*-------------取不到JSON檔案，-------------*/
                    Debuger.LogError(www.url + "itemData.json沒有內容");
                    ReLoadItemDataJson();
                }
                else
                {
                    //寫檔
                    FileWriteAllBytes(SavePath + "/itemData.json", www.bytes);
                    LoadData();
                }
            }
        }
        catch (Exception ex)
        {
            Debuger.LogError(ex.ToString());
            Debuger.LogError(ex.Message);
        }
    }

    /// <summary>
    /// Clears IsStartloading and rebuilds the item table from the downloaded itemData.json, or from
    /// the bundled copy when no file was downloaded; for duplicate ids the later entry wins.
    /// </summary>
    private void LoadData()
    {
        //抓取資料表
        IsStartloading = false;

        if (dicItemBox != null)
        {
            dicItemBox.Clear();
        }
        else { dicItemBox = new Dictionary<string, ItemData>(); }
        if (File.Exists(SavePath + "itemData.json"))
        {
            string Json = File.ReadAllText(SavePath + "itemData.json");
            List<ItemData> getitemData = new List<ItemData>();
            // An unreadable downloaded file leaves the table empty; it does not fall back to
            // Resources.
            if (ReadJson<List<ItemData>>(Json) != null)
            {
                getitemData = ReadJson<List<ItemData>>(Json);
            }


            for (int i = 0; i < getitemData.Count; i++)
            {
                ItemData temp = getitemData[i];
                string ItemID = temp.itemId;
                if (!dicItemBox.ContainsKey(ItemID))
                    dicItemBox.Add(ItemID, temp);
                else
                    dicItemBox[ItemID] = temp;
            }
        }
        else
        {
            string text = string.Empty;
            UnityEngine.Object pbj = Resources.Load("ItemData/itemData");
            TextAsset binAsset = pbj as TextAsset;

            // With neither copy available, the player sees an error box and the table stays empty.
            if (binAsset == null || string.IsNullOrEmpty(binAsset.text))
            {
                Debuger.LogError("Resources has no file : itemData");
                ShowMessageWindow();
                return;
            }
            else
            {
                text = binAsset.text;
                List<ItemData> getitemData = new List<ItemData>();
                if (ReadJson<List<ItemData>>(text) != null)
                {
                    getitemData = ReadJson<List<ItemData>>(text);
                }
                for (int i = 0; i < getitemData.Count; i++)
                {
                    ItemData temp = getitemData[i];
                    string ItemID = temp.itemId;
                    if (!dicItemBox.ContainsKey(ItemID))
                        dicItemBox.Add(ItemID, temp);
                    else
                        dicItemBox[ItemID] = temp;
                }
            }
        }
    }
    #endregion 遠端zip下載處理
    #region Function method

    // 將byte data寫到檔案
    private void FileWriteAllBytes(string pth, byte[] fileBytes)
    {
        // Write failures are logged and swallowed, so callers carry on as if the file had been
        // written.
        try
        {
            Debuger.Log("寫入檔案: " + pth);
            File.WriteAllBytes(pth, fileBytes);
        }
        catch (Exception ex)
        {
            Debuger.LogError(pth + " WriteAllBytes Fail : " + ex.ToString());
            Debuger.LogError(ex.Message);
        }
    }
    /*讀取JSON*/
    private T ReadJson<T>(string value)
    {
        // Returns default(T), null for the list types used here, on a parse error; callers check
        // for that before assigning.
        try
        {
            return JsonConvert.DeserializeObject<T>(value);
        }
        catch (Exception ex)
        {
            Debuger.LogError(ex.ToString());
            Debuger.LogError(ex.Message);
            Debuger.LogError("JSON解析錯誤");
            return default(T);
        }
    }

    // 解壓執行緒啟動
    private void DecompressThStart(string filePth, string targetPth)
    {
        // Reset before the thread starts so CheckDepress never reads the previous archive's status
        // as this one's.
        DepressStatus = 0;
        th = new Thread(() =>
        {
            // Extracts into SavePath; the result code stored here is what CheckDepress reads once
            // the thread has stopped.
            DepressStatus = lzma.doDecompress7zip(filePth, targetPth, progress, true, true);
        });
        th.Start();
    }

    /*新增備份檔案的function*/
    void MoveFileToTemp()
    {
        // Copies every file in the persistent icon folder into the backup folder, overwriting
        // files with the same name; stripping SavePath from each path leaves the file name.
        try
        {
            Debuger.Log("----------------move ItemIcom File To Temp-----------------");
            if (!File.Exists(Application.streamingAssetsPath + "/ItemIcon"))
            {
                Directory.CreateDirectory(Application.streamingAssetsPath + "/ItemIcon");
            }

            if (Directory.Exists(Application.persistentDataPath + "/ItemIcon"))
            {
                /*--取到url格式的路徑位置--*/
                string[] srcURL = Directory.GetFiles(SavePath);
                foreach (var i in srcURL)
                {
                    string newPath = i.Replace(SavePath, string.Empty);
                    File.Copy(i, Temp_SavePath + newPath, true);
                }
            }
        }
        catch (Exception ex)
        {
            Debuger.LogError(ex.ToString());
            Debuger.LogError(ex.Message);
            Debuger.LogError("複製到備份位置有問題");
        }
    }

    /*把備份檔案移至使用者可利用的位置的function*/
    void MoveTempFileToUser()
    {
        // Copies every backup file back into the persistent icon folder, overwriting files with
        // the same name.
        try
        {
            Debuger.Log("----------------move ItemIcom File To User-----------------");
            if (!File.Exists(SavePath))
            {
                Directory.CreateDirectory(SavePath);
            }
            if (Directory.Exists(Temp_SavePath))
            {
                /*--取到url格式的路徑位置--*/
                string[] srcURL = Directory.GetFiles(Temp_SavePath);
                foreach (var i in srcURL)
                {
                    string newPath = i.Replace(Temp_SavePath, string.Empty);
                    File.Copy(i, SavePath + newPath, true);
                }
            }
        }
        catch (Exception ex)
        {
            Debuger.LogError(ex.ToString());
            Debuger.LogError(ex.Message);
            Debuger.LogError("複製到本地位置有問題");
        }
    }
    /// <summary>
    /// 取不到檔案
    /// </summary>
    void ShowMessageWindow()
    {
        //<!--126 系統警示-->
        MessageBoxUI SystemUi = UIManager.instance.GetUI<MessageBoxUI>(true);
        string msg = StringTable_AMFConfig.instance.GetString(8000199);
        //<!--503敬請等候-->
        SystemUi.ShowSystemWindow(msg, MessageBoxType.BOX_OK,
            null, null);
    }
    /// <summary>
    /// Shows a message box with no callbacks, an OK box by default.
    /// </summary>
    void SystemWindow(string msg, MessageBoxType type = MessageBoxType.BOX_OK)
    {
        MessageBoxUI SystemUi = UIManager.instance.GetUI<MessageBoxUI>(true);

        SystemUi.ShowSystemWindow(msg, type,
            null, null);
    }
    #endregion

}
