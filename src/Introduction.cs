/*
 * Shows a paged panel whose pages are the children of Plane, one active at a time, with a
 * "current/total" label. The buttons and the page-up/down hotkeys step through the pages, and Esc
 * or the close button destroys the whole panel. Registration with HotKeyManager happens in
 * OnEnable and is undone in OnDestroy.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Introduction : MonoBehaviour, pageUpDown
{

    public Button NextPageBtn;
    public Button PrePageBtn;
    public Button EscBtn;
    public Text PageNum;

    public Transform Plane;
    GameObject[] PageArray;
    int NowPage;//現在頁面
    int MaxPage;//最大頁面

    private void OnEnable()
    {

        HotKeyManager.Escmanger.Add(EscPage);
        HotKeyManager.HotkeyObjList.Add(this);
        HotKeyManager.NowUse = HotKeyManager.UseKey.KeyI;
    }

    private void OnDestroy()
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Close);

        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyI] -= EscPage;
        HotKeyManager.HotkeyObjList.Remove(this);
        HotKeyManager.NowUse = HotKeyManager.UseKey.none;
        // Clears every Escape handler, not only this panel's.
        HotKeyManager.Escmanger.Clear();
    }

    void Start()
    {

        // Each child of Plane is one page; NowPage starts at 0, so with three children the label
        // first reads "1/3".
        MaxPage = Plane.childCount;
        PageArray = new GameObject[MaxPage];
        for (int i = 0; i < MaxPage; i++)
        {
            PageArray[i] = Plane.GetChild(i).gameObject;
            PageArray[i].SetActive(i == 0);
        }

        PageNum.text = $"{NowPage + 1}/{MaxPage}";


        // Existing listeners are removed first so the handlers are not added twice.
        NextPageBtn.onClick.RemoveAllListeners();
        PrePageBtn.onClick.RemoveAllListeners();
        EscBtn.onClick.RemoveAllListeners();
        NextPageBtn.onClick.AddListener(NextPage);
        PrePageBtn.onClick.AddListener(PrePage);
        EscBtn.onClick.AddListener(EscPage);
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

    /// <summary>
    /// The page sound plays even on the last page, where NowPage stays unchanged.
    /// </summary>
    void NextPage()
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Page);
        if (NowPage < MaxPage - 1)
        {
            NowPage++;
            ToGoPage(NowPage);
        }
    }

    void PrePage()
    {
        AudioManager.instance.EffectSound_Play(EffectSound.UI_Page);
        if (NowPage > 0)
        {
            NowPage--;
            ToGoPage(NowPage);
        }
    }

    public void EscPage()
    {
        Destroy(gameObject);
    }

    void ToGoPage(int n)
    {
        for (int i = 0; i < MaxPage; i++)
        {
            PageArray[i].gameObject.SetActive(i == n);
        }
        // The label reads NowPage rather than n, so callers update NowPage before calling this.
        PageNum.text = $"{NowPage + 1}/{MaxPage}";
    }


}
