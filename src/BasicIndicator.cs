/*
 * Drives a pager widget that keeps a zero-based current page (IndexNow) and last page (IndexMax),
 * shows both as one-based numbers, and hides the previous or next button at either end. The Create
 * overloads build the component from a prefab through UIUtility and attach the page-change
 * callbacks. Init must run before clicks do anything: it sets the range, wires the buttons and
 * does the first refresh. PrevClick, NextClick and JumpTo change the index, refresh the view and
 * then raise OnPrev or OnNext with the new index.
 */
using UnityEngine;
using UnityEngine.UI;

public class BasicIndicator:MonoBehaviour
{
    public Button BtnPrev;
    public Button BtnNext;
    public Text TxtNow;
    public Text TxtMax;
    /// <summary>
    /// 上一页按鈕,點一下會觸發一次
    /// </summary>
    public event PageChangeDelegate OnPrev;
    /// <summary>
    /// 下一页按鈕,點一下會觸發一次
    /// </summary>
    public event PageChangeDelegate OnNext;
    public delegate void PageChangeDelegate(int index);
    /// <summary>
    /// Set only in Init, so until Init runs RefreshIndex leaves the buttons' visibility alone.
    /// </summary>
    private GameObject PrevObj;
    private GameObject NextObj;
    /// <summary>
    /// IndexMax is the last valid index, not the page count.
    /// </summary>
    public int IndexNow;
    public int IndexMax;

    /// <summary>
    /// 指定父物件来生成指示器UI
    /// </summary>
    /// <param name="parent">指定父物件</param>
    public static BasicIndicator Create(Transform parent, PageChangeDelegate prevCallback, PageChangeDelegate nextCallback, string prefab = "BasicIndicator")
    {
        return Create<BasicIndicator>(parent, prevCallback, nextCallback, prefab);
    }
    public static T Create<T>(Transform parent, PageChangeDelegate prevCallback, PageChangeDelegate nextCallback, string prefab = "BasicIndicator") where T : BasicIndicator
    {
        T Indicator = Create<T>(parent, prefab);
        // Callbacks are attached only when the prefab produced a component.
        if (Indicator != null)
        {
            Indicator.AddPreviousEvent(prevCallback);
            Indicator.AddNextEvent(nextCallback);
        }
        return Indicator;
    }
    public static T Create<T>(Transform parent, string prefab = "BasicIndicator") where T : BasicIndicator
    {
        return UIUtility.AddUIFromPrefab<T>(parent, prefab);
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="count">頁面總數</param>
    /// <param name="now">預設為多少，一般是0</param>
    public virtual void Init(int count, int now = 0)
    {
        IndexNow = now;
        // For example, count 5 gives IndexMax 4. Count 0 gives -1, which is clamped to 0, so one
        // page is shown. The now argument is not clamped.
        IndexMax = count - 1;
        if (IndexMax < 0)
            IndexMax = 0;

        if (BtnPrev != null)
        {
            // Clearing first keeps a second Init from stacking duplicate click handlers.
            BtnPrev.onClick.RemoveAllListeners();
            BtnPrev.onClick.AddListener(PrevClick);
            PrevObj = BtnPrev.gameObject;
        }
        else
            Debuger.LogWarning("BtnPrev is null");

        if (BtnNext != null)
        {
            BtnNext.onClick.RemoveAllListeners();
            BtnNext.onClick.AddListener(NextClick);
            NextObj = BtnNext.gameObject;
        }
        else
            Debuger.LogWarning("BtnNext is null");

        RefreshIndex();
    }

    /// <summary>
    /// 新增一個 OnPrev 事件
    /// </summary>
    public void AddPreviousEvent(PageChangeDelegate callback)
    {
        // Removing before adding keeps a callback subscribed at most once, even if it is added
        // repeatedly.
        OnPrev -= callback;
        OnPrev += callback;
    }
    /// <summary>
    /// 移除一個 OnPrev 事件
    /// </summary>
    public void RemovePreviousEvent(PageChangeDelegate callback)
    {
        OnPrev -= callback;
    }
    /// <summary>
    /// 新增一個 OnNext 事件
    /// </summary>
    public void AddNextEvent(PageChangeDelegate callback)
    {
        OnNext -= callback;
        OnNext += callback;
    }
    /// <summary>
    /// 移除一個 OnNext 事件
    /// </summary>
    public void RemoveNextEvent(PageChangeDelegate callback)
    {
        OnNext -= callback;
    }

    private void OnDestroy()
    {
        // Dropping subscribers on destroy releases the references the events hold to the
        // callbacks' targets.
        OnPrev = null;
        OnNext = null;
    }

    public virtual void PrevClick()
    {
        if (IndexNow > 0)
        {
            IndexNow--;
            RefreshIndex();
            // The event fires after RefreshIndex, so handlers see the updated labels and buttons.
            if (OnPrev != null)
                OnPrev(IndexNow);
        }
    }
    public virtual void NextClick()
    {
        if (IndexNow < IndexMax)
        {
            IndexNow++;
            RefreshIndex();
            if (OnNext != null)
                OnNext(IndexNow);
        }
    }

    /// <summary>
    /// 跳轉到指定的頁數, OnPrev or OnNext Event will be Invoke
    /// </summary>
    public virtual void JumpTo(int index)
    {
        // An out-of-range index is ignored, and no event is raised.
        if (index >= 0 && index <= IndexMax)
        {
            int last = IndexNow;
            IndexNow = index;
            RefreshIndex();

            //前進跟後退呼叫不同的Event
            if (last > index)
            {
                if (OnPrev != null)
                    OnPrev(IndexNow);
            }
            else
            {
                if (OnNext != null)
                    OnNext(IndexNow);
            }
        }
    }

    /// <summary>
    /// 更新顯示頁數與按鈕活動狀態
    /// </summary>
    protected virtual void RefreshIndex()
    {
        if (TxtNow != null) TxtNow.text = (IndexNow + 1).ToString();
        if (TxtMax != null) TxtMax.text = (IndexMax + 1).ToString();
        // With IndexMax 0 both buttons are hidden.
        if (PrevObj != null) PrevObj.SetActive(IndexNow > 0);
        if (NextObj != null) NextObj.SetActive(IndexNow < IndexMax);
    }
}
