/*
 * Renders one row of a scrolling gift-notification list. The owning list hands every row the same
 * NotifyData list and a button callback through SetNotifyData. The scroller then calls UpdateData
 * with a row index, which fills in the head image, time, amount, status, question text, buttons
 * and up to five item icons from that list entry. The list field is static, so all rows read
 * whichever list was passed in last. Head sprites built at runtime belong to the row and are
 * destroyed when a new head is set or the row is destroyed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SGConfirmEntry : MonoBehaviour, IInfiniteItem
{
    /// <summary>
    /// Position of this row in the shared list; GetCurrentData and setNotifyData both index with
    /// it.
    /// </summary>
    private int m_iItemIndex = 0;
    public int itemIndex
    {
        get { return m_iItemIndex; }
        set { m_iItemIndex = value; }
    }

    /// <summary>
    /// Shared by every row, and the last SetNotifyData call wins; it must be set before UpdateData,
    /// because setNotifyData reads its Count without a null check.
    /// </summary>
    static List<NotifyData> m_NotifyData;

    [SerializeField]
    private Image HeadImage;

    [SerializeField]
    private Sprite[] HeadSprite;

    [SerializeField]
    private SGStateSwitch StateSwitch;

    /// <summary>
    /// Item1 to Item5 are the icon slots that setNotifyData fills in order through TargetItem.
    /// </summary>
    [SerializeField]
    private Transform Item1;

    [SerializeField]
    private Transform Item2;

    [SerializeField]
    private Transform Item3;

    [SerializeField]
    private Transform Item4;

    [SerializeField]
    private Transform Item5;

    [SerializeField]
    private Text Money;

    [SerializeField]
    private Text Question;

    [SerializeField]
    private Text Time;

    [SerializeField]
    private Button BtnOK;

    [SerializeField]
    private Button BtnNO;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Resource name used to instantiate each item icon, and also the name given to each created
    /// object.
    /// </summary>
    private const string m_sItemPrefab = "ItemEntry";

    /// <summary>
    /// Only the texture and sprite built by SetHeadSprite's runtime path are kept here;
    /// runtime-created Unity objects must be destroyed explicitly, so they are tracked for release.
    /// </summary>
    private Texture2D m_CreatedTexture;
    private Sprite m_CreatedHead;

    void OnDestroy()
    {
        // Frees the runtime head when the row goes away.
        ReleaseCreatedHead();
    }

    private void ReleaseCreatedHead()
    {
        // Sprites loaded from Resources are never stored in these fields, so only objects this row
        // created get destroyed.
        if (m_CreatedHead != null) Destroy(m_CreatedHead);
        if (m_CreatedTexture != null) Destroy(m_CreatedTexture);
        m_CreatedHead = null;
        m_CreatedTexture = null;
    }

    /// <summary>
    /// Only records the index; the row's content is filled later by UpdateData.
    /// </summary>
    public void CreateData(int index)
    {
        itemIndex = index;
    }
    
    public void UpdateData(int pageIndex)
    {
        itemIndex = pageIndex;
        // Redraws the whole row from the shared list entry at the new index, so a recycled row
        // shows nothing from its previous entry apart from what a given stage leaves unset.
        setNotifyData(itemIndex);
    }

    public NotifyData GetCurrentData()
    {
        // Returns null before any SetNotifyData call; otherwise itemIndex must be below the list
        // Count.
        if (m_NotifyData != null)
            return m_NotifyData[itemIndex];
        else
            return null;
    }

    /// <summary>
    /// Gives every row the shared list and one callback for both buttons, and hides rows whose
    /// index lies past the end of the new list.
    /// </summary>
    public void SetNotifyData(List<NotifyData> notifyList, EventTriggerListener.VoidDelegate BtnCB)
    {
        m_NotifyData = notifyList;
        // Listeners are cleared before adding, so repeated calls leave exactly one handler per
        // button.
        BtnOK.onClick.RemoveAllListeners();
        BtnOK.onClick.AddListener(() =>
        {
            // The button's own GameObject is passed so the callback can tell OK from NO by name
            // and reach this row through its parent, as SGGetGroup.ClickAns does.
            BtnCB(BtnOK.gameObject);
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Choose);
        });

        // The NO button is rewired the same way, with the same callback and sound.
        BtnNO.onClick.RemoveAllListeners();
        BtnNO.onClick.AddListener(() =>
        {
            BtnCB(BtnNO.gameObject);
            AudioManager.instance.EffectSound_Play(EffectSound.UI_Choose);
        });
        //重覆刷新，關閉
        if (itemIndex >= notifyList.Count)
            gameObject.SetActive(false);
    }

    /// <summary>
    /// A name containing "head" other than "head7" loads the built-in sprite of that name, e.g.
    /// "head3" loads Texture/Heads/head3. Any other name, "head7" included, gets a runtime sprite
    /// first filled with head6 as a placeholder, then overwritten when ResourceCenter delivers the
    /// player photo.
    /// </summary>
    public Sprite SetHeadSprite(string a_facephoto_name)
    {
        Sprite tempSprit = null;
        // The previous runtime head is released first, so a row holds at most one created texture.
        ReleaseCreatedHead();

        if (a_facephoto_name.Contains("head") && a_facephoto_name != "head7")
        {
            tempSprit = Resources.Load<Sprite>("Texture/Heads/" + a_facephoto_name);
        }
        else
        {
            //切圖
            Sprite souceSprit = Resources.Load<Sprite>("Texture/Heads/head6");
            // The 200x200 size is only a starting point; the texture is resized to match the
            // source before the copy.
            Texture2D temTexture = new Texture2D(200, 200, TextureFormat.RGBA32, false);
            tempSprit = Sprite.Create(temTexture, new Rect(0f, 0f, temTexture.width, temTexture.height), new Vector2(0.5f, 0.5f), 100f);
            m_CreatedTexture = temTexture;
            m_CreatedHead = tempSprit;
            // Resize must come before SetPixels32, whose pixel array must match width times
            // height; Apply then pushes the pixels to the GPU.
            tempSprit.texture.Resize(souceSprit.texture.width, souceSprit.texture.height);
            tempSprit.texture.SetPixels32(souceSprit.texture.GetPixels32());
            tempSprit.texture.Apply();
            
            ResourceCenter.instance.GetPlayerSprite(a_facephoto_name, delegate (Image image, Sprite sprite)
            {
                // The photo can arrive after this row has released or destroyed the texture;
                // Unity's == reports destroyed objects as null, so the copy is skipped then.
                if (tempSprit == null || temTexture == null) return;
                tempSprit.texture.Resize(sprite.texture.width, sprite.texture.height);
                tempSprit.texture.SetPixels32(sprite.texture.GetPixels32());
                tempSprit.texture.Apply();
            }, null);
        }

        // Both paths assign the sprite immediately; on the runtime path the image shows the
        // placeholder until the callback rewrites the same texture.
        HeadImage.sprite = tempSprit;

        return tempSprit;
    }

    public void SetMoney(bool isSender, long lMoney)
    {
        // A sender gets the first color and a minus sign, a receiver the second color and no sign;
        // the table string takes color, sign and amount as format arguments 0, 1 and 2.
        string color = isSender ? "FF2C2C" : "00DEFF";
        string symber = isSender ? "-" : string.Empty;
        Money.text = string.Format(StringTable_AMFConfig.instance.GetString(60200275), color, symber, CoinConversion.ToString(lMoney, "0.00"));
    }

    public void SetQuestion(int iStringTableIndex, string Name)
    {
        // The table entry is a format string whose placeholder receives the name.
        Question.text = StringTable_AMFConfig.instance.GetString(iStringTableIndex);
        Question.text = string.Format(Question.text,Name);
    }
    /// <summary>
    /// For table entries that take no name argument.
    /// </summary>
    public void SetQuestion1(int iStringTableIndex)
    {
        Question.text = StringTable_AMFConfig.instance.GetString(iStringTableIndex);
    }
    //參數用UTC0
    public void SetDateTime(long lTime)
    {
        // Shown in 24-hour form, e.g. 2:05 PM becomes "14:05".
        DateTime temp = TimerManager.instance.transDateTime(lTime, LoginConfig.localTimeZone, 10000);
        Time.text = temp.ToString("yyyy/MM/dd HH:mm");
    }

    /// <summary>
    ///   0:確認完成
    ///   1:等待點擊
    ///   2:獎品獲取
    ///   3:獲得成功
    ///   4:已結束
    /// </summary>
    public void SetStateBar(int iType)
    {
        // Types outside 0 to 4 leave the state bar unchanged.
        switch (iType)
        {
            case 0:
                StateSwitch.SetState(Color.yellow, 51070);
                break;
            case 1:
                StateSwitch.SetState(Color.yellow, 51067);
                break;
            case 2:
                StateSwitch.SetState(Color.yellow, 51068);
                break;
            case 3:
                StateSwitch.SetState(Color.yellow, 51069);
                break;
            case 4:
                StateSwitch.SetState(Color.yellow, 51069);
                break;
        }
    }

    /// <summary>
    /// 更新資料
    /// </summary>
    /// <param name="index"></param>
    private void setNotifyData(int index)
    {
        // An index at or past Count yields null, and the row is then left as it was.
        NotifyData notifyData = null;
        if (index < m_NotifyData.Count) { notifyData = m_NotifyData[index]; }

        if (notifyData != null)
        {
            SetHeadSprite(notifyData.facePhoto);
            SetDateTime(notifyData.createTime);
            SetMoney(notifyData.isSender, notifyData.goldCoin);
            // Stage 1 as sender shows only NO; as receiver it shows both buttons. Stage 2 as
            // sender shows only OK, and as receiver shows no buttons. Stages 3, 6, 8, 10 and 11
            // show only OK. Other stages set no state, question or buttons.
            if (notifyData.stage == 1)
            {
                if (notifyData.isSender)
                {
                    SetStateBar(0);
                    SetQuestion(51073, notifyData.targerName);
                    BtnOK.gameObject.SetActive(false);
                    BtnNO.gameObject.SetActive(true);
                }
                else
                {
                    SetStateBar(1);
                    SetQuestion(51066, notifyData.senderName);
                    BtnOK.gameObject.SetActive(true);
                    BtnNO.gameObject.SetActive(true);
                    // The same OK button is relabeled per stage, because rows are reused across
                    // stages.
                    BtnOK.GetComponentInChildren<Text>().text = StringTable_AMFConfig.instance.GetString(1312024);
                }
            }
            else if (notifyData.stage == 2)
            {
                SetStateBar(2);
                SetQuestion(51071, notifyData.targerName);
                if (!notifyData.isSender)
                {
                    BtnOK.gameObject.SetActive(false);
                    BtnNO.gameObject.SetActive(false);
                }
                else
                {
                    BtnOK.gameObject.SetActive(true);
                    BtnNO.gameObject.SetActive(false);
                    BtnOK.GetComponentInChildren<Text>().text = StringTable_AMFConfig.instance.GetString(1312022);
                }
            }
            else if (notifyData.stage == 3)
            {
                SetStateBar(3);
                SetQuestion(1312012, notifyData.senderName);
                BtnOK.gameObject.SetActive(true);
                BtnNO.gameObject.SetActive(false);
                BtnOK.GetComponentInChildren<Text>().text = StringTable_AMFConfig.instance.GetString(1312021);
            }
            else if (notifyData.stage == 6 ||
                     notifyData.stage == 8 ||
                     notifyData.stage == 10 ||
                     notifyData.stage == 11)
            {
                SetStateBar(4);
                if (notifyData.stage == 6) { SetQuestion(1312010, notifyData.targerName); }
                if (notifyData.stage == 8) { SetQuestion(1312008, notifyData.targerName); }
                if (notifyData.stage == 10) { SetQuestion1(1312019); }
                if (notifyData.stage == 11) { SetQuestion1(1312020); }
                BtnOK.gameObject.SetActive(true);
                BtnNO.gameObject.SetActive(false);
                BtnOK.GetComponentInChildren<Text>().text = StringTable_AMFConfig.instance.GetString(1312021);
            }
            // Old icons are removed first, since rows are recycled across entries.
            CleanItemInNotifyEntry();
            int i = 1;
            // Slots fill from 1; the loop stops at the first CRYSTAL item or after five items. For
            // example, three items fill slots 1 to 3 and leave 4 and 5 empty.
            foreach (SSimpleItem item in notifyData.items.Values)
            {
                if (item.getItemId() == "CRYSTAL") { break; }
                if (i > 5) { break; }
                Transform tra = TargetItem(i);
                string filename = m_sItemPrefab;
                GameObject go = Instantiate(ResourceCenter.instance.getResource(filename)) as GameObject;
                go.name = m_sItemPrefab;
                // Passing false keeps local values, so the scale and position set next are
                // relative to the slot.
                go.GetComponent<RectTransform>().SetParent(tra, false);
                go.GetComponent<RectTransform>().localScale = new Vector3(0.75f, 0.75f);
                go.GetComponent<RectTransform>().localPosition = new Vector3(0, -15, 0);

                //禁用物品框的點擊事件
                go.GetComponent<Button>().enabled = false;
                // Icons here are display only: info off, shown as disabled, lock background off.
                ItemBoxEntry itemBoxEntry = go.GetComponent<ItemBoxEntry>();
                itemBoxEntry.m_SimpleItemData = item;
                itemBoxEntry.SetEntryInfo(false);
                itemBoxEntry.SetDisable(true);
                itemBoxEntry.SetLockBG(false);

                i++;
            }
        }
    }

    /// <summary>
    /// 把關好要被Spawn出來的Items Group
    /// </summary>
    /// <param name="index"></param>
    private Transform TargetItem(int index)
    {
        // Any index other than 1 to 4, including 0 or values above 5, returns Item5.
        if (index == 1) return Item1;
        if (index == 2) return Item2;
        if (index == 3) return Item3;
        if (index == 4) return Item4;
        else return Item5;
    }

    private void CleanItemInNotifyEntry()
    {
        // Clears all five slots, whichever ones were filled before.
        DestoryChild(Item1);
        DestoryChild(Item2);
        DestoryChild(Item3);
        DestoryChild(Item4);
        DestoryChild(Item5);
    }

    private void DestoryChild(Transform tra)
    {
        // Destroy takes effect at the end of the frame, so the children are still under the slot
        // until then.
        foreach (Transform item in tra)
        {
            Destroy(item.gameObject);
        }
    }
}
