/*
 * Builds one tab per string from the tabObj template under this transform and marks the selected
 * tab. It does this by setting index to 1 on that tab's GearsSprite and GearsTextColor, and to 0
 * on all the others. Each tab is named "tab_i", and that name is mapped back to i when the tab is
 * clicked. Init sets isDirty, so the next TabClick re-applies the highlight even for the same
 * index. Every TabClick raises OnTabChanged.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BasicTabGroup : MonoBehaviour
{
    public GameObject tabObj;
    public event TabChangeDelegate OnTabChanged;//TAB改变值
    public delegate void TabChangeDelegate(int index);
    /// <summary>
    /// Handed to UIUtility.GetMultiItems. Unlike the other lists, it is not cleared in Init.
    /// </summary>
    private List<GameObject> lstObj = new List<GameObject>();
    private List<Button> lstButton = new List<Button>();
    private List<GearsSprite> lstSprite = new List<GearsSprite>();
    private List<GearsTextColor> lstText = new List<GearsTextColor>();
    private Dictionary<string, int> dictBtnId = new Dictionary<string, int>();
    private int currentTab = -1;//目前的分頁狀態
    private bool isDirty;//是否要强制刷新
    public void Init(List<string> lst)
    {
        int index = 0;
        lstSprite.Clear();
        lstText.Clear();
        dictBtnId.Clear();
        isDirty = true;
        foreach (var go in UIUtility.GetMultiItems(lst.Count, transform, tabObj, lstObj))
        {
            string name = lst[index];
            go.name = "tab_" + index;

            Button btn = go.GetComponent<Button>();
            btn.onClick.RemoveAllListeners();
            // The lambda captures go and resolves its index by name when the tab is clicked.
            btn.onClick.AddListener(() => TabClick(go));
            dictBtnId.Add(go.name, index);

            Text txt = go.GetComponentInChildren<Text>();
            if (txt != null)
                txt.text = name;

            // Null components are still added, so list positions stay aligned with tab indexes.
            // TabClick skips the nulls.
            lstSprite.Add(go.GetComponentInChildren<GearsSprite>());
            lstText.Add(go.GetComponentInChildren<GearsTextColor>());
            index++;
        }
    }
    private void TabClick(GameObject go)
    {
        if (dictBtnId.ContainsKey(go.name))
            TabClick(dictBtnId[go.name]);
        else
            Debuger.LogWarning("TabClick GameObject.name " + go.name + " is not exist");
    }
    /// <summary>
    /// 切換到指定的分頁
    /// </summary>
    public void TabClick(int index)
    {
        // A repeated click on the current tab skips the visual update unless the group is dirty.
        // OnTabChanged still fires either way.
        if (currentTab != index || isDirty)
        {
            currentTab = index;
            for (int i = 0; i < lstSprite.Count; i++)
            {
                GearsSprite sprite = lstSprite[i];
                if (sprite != null)
                    sprite.index = (i == index) ? 1 : 0;
                GearsTextColor text = lstText[i];
                if (text != null)
                    text.index = (i == index) ? 1 : 0;
            }
        }
        isDirty = false;
        if (OnTabChanged != null) OnTabChanged(index);
    }
    /// <summary>
    /// 新增一個 Event
    /// </summary>
    public void AddEventListener(TabChangeDelegate callback)
    {
        OnTabChanged -= callback;
        OnTabChanged += callback;
    }
    /// <summary>
    /// 移除一個 Event
    /// </summary>
    public void RemoveEventListener(TabChangeDelegate callback)
    {
        OnTabChanged -= callback;
    }
    private void OnDestroy()
    {
        OnTabChanged = null;
    }
}
