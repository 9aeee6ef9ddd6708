/*
 * Shows a book whose pages are the children of Plane, with one page active at a time and an
 * "n/max" label. When enabled, it registers with DepthManager and HotKeyManager. EscPage closes
 * the window, puts it back under its original parent and undoes the hotkey state. It implements
 * pageUpDown so that page-up and page-down keys turn pages, while Home and End do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class BookWindows : MonoBehaviour, pageUpDown
{
    public Button NextPageBtn;//下一頁按鍵
    public Button PrePageBtn;//前一頁按鍵
    public Button EscBtn;//退出按鍵
    public Text PageNum;
    public Transform Plane; //書頁物件
    private GameObject[] PageArray; //儲存物件的頁數
    private int NowPage;//現在的頁數
    private int MaxPage;//最大的頁數
    private Transform parent;//上層的物件

    void Awake()
    {
        // The original parent is captured here so EscPage can reparent the window back to it.
        parent = transform.parent;
        StringTools.StringTableConver(gameObject);
    }

    void OnEnable()
    {
        //深度&HotKey初始化
        DepthManager.Instance.Add(gameObject, Layer.Third);
        // EscPage is registered again on every enable.
        HotKeyManager.Escmanger.Add(EscPage);
        HotKeyManager.HotkeyObjList.Add(this);
        HotKeyManager.NowUse = HotKeyManager.UseKey.KeyI;
    }

    // Use this for initialization
    void Start()
    {
        // The page count is read once in Start, so children added later are not paged.
        MaxPage = Plane.childCount; //取得最大頁數
        PageArray = new GameObject[MaxPage];
        for (int i = 0; i < MaxPage; i++)
        {
            PageArray[i] = Plane.GetChild(i).gameObject; //取得每一個的物件
            PageArray[i].SetActive(i == 0); //一開始只有0是開啟的
        }
        // NowPage starts at its default of 0, so the label first reads, for example, "1/3".
        PageNum.text = (NowPage + 1) + "/" + MaxPage; //顯示目前頁數
        NextPageBtn.onClick.RemoveAllListeners();
        PrePageBtn.onClick.RemoveAllListeners();
        EscBtn.onClick.RemoveAllListeners();
        NextPageBtn.onClick.AddListener(NextPage); //下一個按鈕執行函式
        PrePageBtn.onClick.AddListener(PrePage);//上一個按鈕執行函式
        EscBtn.onClick.AddListener(EscPage); //離開頁面呼叫EscPage();
        // With zero or one page the label and both arrows are hidden.
        if (MaxPage <= 1)
        {
            PageNum.gameObject.SetActive(false);
            NextPageBtn.gameObject.SetActive(false);
            PrePageBtn.gameObject.SetActive(false);
        }
        else
        {
            PageNum.gameObject.SetActive(true); //頁數開啟
            NextPageBtn.gameObject.SetActive(true);
            PrePageBtn.gameObject.SetActive(true);
        }
    }

    void pageUpDown.PageUp()
    {
        PrePage();
    }

    void pageUpDown.PageDown()
    {
        NextPage();
    }

    void pageUpDown.PageHome()
    {
    }

    void pageUpDown.PageEnd()
    {
    }

    //下一個按鈕的執行
    private void NextPage()
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Page);
        // With MaxPage 3 and NowPage 2, nothing changes, but the page sound still plays.
        if (NowPage < MaxPage - 1)
        {
            NowPage++;
            ToGoPage(NowPage);
        }
    }
    //上一個按鈕的執行
    private void PrePage()
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Page);
        if (NowPage > 0)
        {
            NowPage--;
            ToGoPage(NowPage);
        }
    }
    /// <summary>
    /// 退出
    /// </summary>
    public void EscPage()
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Close);
        gameObject.SetActive(false);
        transform.SetParent(parent);

        //取消註冊HotKey
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyI] -= EscPage;
        HotKeyManager.HotkeyObjList.Remove(this);
        HotKeyManager.NowUse = HotKeyManager.UseKey.none;
        // This empties the whole Escmanger list, not just this window's entry.
        HotKeyManager.Escmanger.Clear();
    }

    /// <summary>
    /// 切換到指定的頁面
    /// </summary>
    /// <param name="n">頁數索引</param>
    private void ToGoPage(int n)
    {
        for (int i = 0; i < MaxPage; i++)
        {
            // Page n is activated, while the label reads NowPage. Callers always pass NowPage, so
            // the two match.
            PageArray[i].gameObject.SetActive(i == n); //開啟現在的頁面
        }
        PageNum.text = (NowPage + 1) + "/" + MaxPage; //更新顯示頁數
    }
}
