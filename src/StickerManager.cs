/*
 * Runs a chat sticker and emoticon picker. Start's coroutine creates each emoticon in the emoticon
 * panel, then calls Init, which builds the theme buttons and loads the history. Picking a theme
 * fills a grid from Resources. Tapping a cell previews it in bigImage, and tapping the previewed
 * sticker again raises onSticker with its sprite name. Sticker text is bracketed; the part before
 * '@' names both the folder and the file prefix. History is stored in PlayerPrefs under
 * "StickerHistory" as entries joined by '/', newest first, with at most 20 entries.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Linq;
using System;

[System.Serializable]
public class StickerEvent : UnityEvent<string>
{

}
public class StickerManager : MonoBehaviour
{
    public enum Stickertheme
    {
        None = 0,
        History,
        Tonwa,
        DC
    }
    private Stickertheme m_typenow;
    private UnityEngine.Object imageprefab;
    public GameObject imagecontainer;
    public GameObject imagecontent;
    private GridLayoutGroup imagegroup;
    public GameObject Stickerthemelistcontent;
    private GridLayoutGroup Stickergroup;
    public GameObject m_EmoticonPanel;
    public static List<Sticker> stickerlist;
    /// <summary>
    /// Shared history entries, filled by Init and reloaded each time the history grid opens.
    /// </summary>
    public static List<string> stickerhistory;
    public GameObject m_RedMoneyPage;
    [SerializeField] private UnityEvent onBigImage;
    [SerializeField] private Image bigImage;

    [SerializeField] private StickerEvent onEmoticon;
    [SerializeField] private StickerEvent onSticker;

    /// <summary>
    /// Sprites of the grid being shown, rebuilt on each theme or history load.
    /// </summary>
    private List<Sprite> m_stickerlist = new List<Sprite>();
    void Start()
    {
        StartCoroutine(InitAllEmoticon());
    }
    public void Init()
    {
        imageprefab = ResourceCenter.instance.getResource("StickerImage", ".prefab", "Prefabs/ChatRoom/") as GameObject;
        Stickergroup = Stickerthemelistcontent.GetComponent<GridLayoutGroup>();

        imagegroup = imagecontent.GetComponent<GridLayoutGroup>();
        var stickerthemelist = System.Enum.GetValues(typeof(Stickertheme));

        if (MultiCountry_UIConfig.ChatWindow_StickerSwitch())
        {
            // t starts at 1 to skip None. Each button's icon loads from
            // Sticker/<Theme>/<Theme>@theme.
            for (int t = 1; t < stickerthemelist.Length; t++)
            {
                var prefab = Instantiate(imageprefab) as GameObject;
                prefab.GetComponent<RectTransform>().SetParent(Stickerthemelistcontent.GetComponent<RectTransform>());
                prefab.GetComponent<RectTransform>().localScale = Vector3.one;
                prefab.GetComponent<RectTransform>().localPosition = Vector3.zero;

                var imagepath = "Sticker/" + stickerthemelist.GetValue(t).ToString() + "/" + stickerthemelist.GetValue(t).ToString() + "@theme";
                prefab.GetComponent<RectTransform>().GetChild(0).GetComponent<Image>().sprite = Resources.Load<Sprite>(imagepath);
                prefab.gameObject.name = stickerthemelist.GetValue(t).ToString();

                // A fresh local on each pass lets every click listener capture its own theme.
                // Capturing t directly would share one loop variable.
                Stickertheme typecopy = (Stickertheme)t;
                prefab.GetComponent<Button>().onClick.AddListener(delegate { ChangeSticker(typecopy); });
            }
        }
        stickerhistory = LoadStickerHistoryFromPlayerPrefs();
    }
    private void ChangeSticker(Stickertheme type)
    {
        if (m_RedMoneyPage != null)
        {
            m_RedMoneyPage.SetActive(false);
        }

        if (m_EmoticonPanel.activeInHierarchy)
        {
            m_EmoticonPanel.SetActive(false);
        }

        if (imagecontainer.activeInHierarchy == false)
        {
            imagecontainer.SetActive(true);
        }

        // None causes only the panel switching above.
        switch (type)
        {
            case Stickertheme.History:
                m_typenow = Stickertheme.History;
                LoadStickerHistory();
                break;
            case Stickertheme.Tonwa:
                m_typenow = Stickertheme.Tonwa;
                LoadStickerImagebyType(this.m_typenow);
                break;
            case Stickertheme.DC:
                m_typenow = Stickertheme.DC;
                LoadStickerImagebyType(this.m_typenow);
                break;
        }
    }
    private void LoadStickerImagebyType(Stickertheme type)
    {
        var themename = m_typenow.ToString();
        // LoadAll also returns the theme icon. It is dropped only when it comes back as the last
        // sprite.
        Sprite[] typelist = Resources.LoadAll<Sprite>("Sticker/" + themename);
        if (m_stickerlist.Count != 0)
        {
            m_stickerlist.Clear();
        }
        m_stickerlist.AddRange(typelist);
        if (m_stickerlist[m_stickerlist.Count - 1].name.Contains("theme"))
        {
            m_stickerlist.RemoveAt(m_stickerlist.Count - 1);
        }
        ShowImageList();

    }
    /// <summary> 讀取本地的貼圖使用歷史．
    /// 其中會去除圖片本身就有問題的
    /// </summary>
    /// <returns> List<> </returns>
    public static List<string> LoadStickerHistoryFromPlayerPrefs()
    {
        List<string> originstring = new List<string>();
        var stickerhistorystring = PlayerPrefs.GetString("StickerHistory", string.Empty);
        var stickisterString = stickerhistorystring.Split('/');
        originstring.AddRange(stickisterString);
        for (int i = 0; i < originstring.Count; ++i)
        {
            var lastvalue = originstring[i];
            if (originstring[i] == string.Empty || (IsSticker("[" + originstring[i] + "]") == false) || originstring[i].Contains("theme"))
            {
                originstring.Remove(lastvalue);
                // Any earlier equal string was already removed, so Remove deletes this slot. i--
                // rechecks the entry that moves into it.
                i--;
            }
        }
        return originstring;
    }
    private void LoadStickerHistory()
    {
        if (m_stickerlist.Count != 0)
        {
            m_stickerlist.Clear();
        }

        if (stickerhistory.Count > 20)
        {
            Debuger.LogError("StickerHistoryList Can't be over 20!");
        }
        stickerhistory = LoadStickerHistoryFromPlayerPrefs();
        for (int i = 0; i < stickerhistory.Count; ++i)
        {
            string[] arr = stickerhistory[i].Split('@');
            // An entry "A@b" loads Sticker/A/A@b.
            var path = arr[0] + "/" + arr[0] + "@" + arr[1];
            var imagepath = Resources.Load<Sprite>("Sticker/" + path);
            m_stickerlist.Add(imagepath);
        }
        ShowImageList();
    }


    private void ShowImageList()
    {
        if (imagecontent.GetComponent<RectTransform>().childCount > 0)
        {
            ClearAllImage();
        }
        if (m_stickerlist.Count <= 0) return;

        // Every cell takes the first sprite's texture size scaled by 0.73. For example, 200x160
        // becomes 146x116.8.
        float x = m_stickerlist[0].texture.width * 0.73f;
        float y = m_stickerlist[0].texture.height * 0.73f;
        imagegroup.cellSize = new Vector2(x, y);

        for (int i = 0; i < m_stickerlist.Count; ++i)
        {
            string firstString = m_stickerlist[i].name;
            // Only the object name is capitalized; the sprite name is left as it is.
            firstString = firstString[0].ToString().ToUpper() + firstString.Substring(1);
            var prefab = Instantiate(imageprefab) as GameObject;
            prefab.name = firstString;
            prefab.GetComponent<RectTransform>().SetParent(imagecontent.GetComponent<RectTransform>());
            prefab.GetComponent<RectTransform>().localScale = Vector3.one;
            prefab.GetComponent<RectTransform>().GetChild(0).GetComponent<Image>().sprite = m_stickerlist[i];
            prefab.GetComponent<RectTransform>().GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2 (x,y);
            
            // The first tap shows the sprite in bigImage. A second tap on the same sprite while
            // the preview is active sends it.
            prefab.GetComponent<Button>().onClick.AddListener(delegate
            {

                if (bigImage.gameObject.activeInHierarchy && bigImage.sprite.name == prefab.GetComponent<RectTransform>().GetChild(0).GetComponent<Image>().sprite.name)
                {
                    OnBigImageClick();
                }
                else
                {
                    bigImage.sprite = prefab.GetComponent<RectTransform>().GetChild(0).GetComponent<Image>().sprite;
                    bigImage.SetNativeSize();
                    onBigImage.Invoke();
                }
            });
        }
    }

    /// <summary>
    /// Sends the previewed sprite's name. Saving it to history is left to listeners.
    /// </summary>
    public void OnBigImageClick()
    {
        onSticker.Invoke(bigImage.sprite.name);
    }
    private void ClearAllImage()
    {
        // Destroy takes effect at the end of the frame, so childCount and GetChild stay stable
        // during this loop.
        for (int i = 0; i < imagecontent.GetComponent<RectTransform>().childCount; ++i)
        {
            Destroy(imagecontent.GetComponent<RectTransform>().GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// message : [StickerType/xxxx@txtx]
    /// </summary>
    /// <param name="Message"></param>
    /// <returns></returns>
    public static Sprite LoadSpriteByMessage(string Message)
    {
        // The bracketed text is split at '@'. The first two parts A and B give the resource
        // Sticker/A/A@B; for example, "[X@y]" loads Sticker/X/X@y. Null is returned when fewer
        // than two parts exist or nothing loads.
        var arr = GetStringArrayFromOriginal(Message);
        if (arr.Length < 2)
        {
            Debuger.LogError("No this Sticker!");
            return null;
        }
        string sendString = arr[0] + "/" + arr[0] + "@" + arr[1];
        var image = Resources.Load<Sprite>("Sticker/" + sendString);
        if (image == null)
        {
            Debuger.LogError("No this Sticker!");
            return null;
        }
        return image;
    }

    /// <summary>
    /// True only for text in brackets that contains '@' and resolves to a loaded sprite.
    /// </summary>
    public static bool IsSticker(string message)
    {
        if (string.IsNullOrEmpty(message))
        {
            return false;
        }

        //檢查是不是sticker
        if (message.StartsWith("[") && message.EndsWith("]") && message.Contains("@"))
        {
            var image = StickerManager.LoadSpriteByMessage(message);
            if (image == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        return false;
    }
    
    /// <summary>
    /// Applies the same checks as IsSticker, but also hands back the loaded sprite, or null on
    /// failure.
    /// </summary>
    public static bool TryGetSticker(string message, out Sprite sticker)
    {
        sticker = null;
        if (string.IsNullOrEmpty(message))
        {
            return false;
        }

        //檢查是不是sticker
        if (message.StartsWith("[") && message.EndsWith("]") && message.Contains("@"))
        {
            sticker = StickerManager.LoadSpriteByMessage(message);
            if (sticker == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// input is [StickerType/xxxx@txt] , returns the text between the first pair of brackets
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public static string GetStringWithoutBracket(string input)
    {
        // [StickerType/first@1234][StickerType/first2@1234]
        var parts = input.Split('[', ']');
        // Splitting on both brackets makes element 1 the text after the first '['. For example,
        // "[a][b]" gives "", "a", "", "b", "", so the result is "a".
        return parts[1];
    }
    public static string[] GetStringArraySpiltByAtMark(string input)
    {
        string[] parts = input.Split('@');
        return parts;
    }

    public static string[] GetStringArrayFromOriginal(string input)
    {
        string inputWithoutBracket = GetStringWithoutBracket(input);
        return GetStringArraySpiltByAtMark(inputWithoutBracket);
    }
    void Update()
    {
    }
    /// <summary>
    /// Yielding the new instance makes the coroutine wait one frame per emoticon. Parenting with
    /// worldPositionStays false keeps the prefab's local layout. Init runs after the loop even when
    /// EmoticonDB.Instance is null.
    /// </summary>
    private IEnumerator InitAllEmoticon()
    {
        if(EmoticonDB.Instance != null)
        {
            foreach (EmoticonImage i in EmoticonDB.Instance.emotions)
            {
                if (i != null)
                {
                    EmoticonImage ei = Instantiate(i);
                    yield return ei;
                    // Unity's object check is false if the instance was destroyed during the
                    // yielded frame.
                    if (ei)
                    {
                        ei.name = ei.name.Replace("(Clone)", string.Empty);
                        ei.rectTransform.SetParent(m_EmoticonPanel.transform, false);
                        ei.AddClickListener(e =>
                        {
                            onEmoticon.Invoke(e.ImageFileName);
                        });
                    }
                }
            }
        }
        Init();
    }
    /// <summary>
    /// 運用 PlayerPrefs 來保存紀錄。
    /// </summary>
    /// <param name="stickerfilename">需要先前好處理，如: " [Tonwa/first@1234] "的話，穿進去的值要是 Tonwa / first@1234。</param>
    public static void SaveStickerHistory(string stickerfilename)
    {
        List<string> alreadyHistory = LoadStickerHistoryFromPlayerPrefs();

        for (int i = 0; i < alreadyHistory.Count; ++i)
        {
            if (alreadyHistory[i] == stickerfilename)
            {
                alreadyHistory.RemoveAt(i);
                break;
            }
        }
        
        alreadyHistory.Insert(0, stickerfilename);
        if (alreadyHistory.Count > 20)
            alreadyHistory.RemoveRange(20, alreadyHistory.Count - 20);
        string store = string.Empty;
        for (int i = 0; i < alreadyHistory.Count; ++i)
        {
            // Invalid entries are skipped. If the first one is skipped, the next gets a leading
            // '/', which the check below trims.
            if (!IsSticker("[" + alreadyHistory[i] + "]")) { continue; }

            if (i == 0)
            {
                store += alreadyHistory[i];
            }
            else
            {
                store = store + "/" + alreadyHistory[i];
            }
        }
        if (store.StartsWith("/"))
        {
            store = store.Substring(1);
        }
        PlayerPrefs.SetString("StickerHistory", store);
    }
}
