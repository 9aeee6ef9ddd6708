/*
 * Runs one seat of a card draw game built around 12 card slots: it sets up the hall's price, card
 * back and voucher item, animates the cards, sends draw requests and shows the results. A normal
 * round runs RecyclCards, then WashCards, then the setStatus callback once per card, then PayCard
 * and _PayCard. After that the player picks a card through CardCilck, and ShowCard reveals the
 * rest and unlocks input again. UpdatePayNum doubles the cost of each draw with the number already
 * taken this round. Item updates that arrive during a draw wait in m_dataItemUpdate until
 * isUpdateItem is set again. Hotkeys and the activity-hall close listener are bound on enable and
 * cleared on disable.
 */
#region
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
#endregion

/// <summary>
/// All round state lives in these fields. Many methods work out how many cards this round has taken
/// with 12 - (TempCard == null ? CardsList.Count : CardsList.Count - 1). For example, 12 cards on
/// the table with one picked gives 12 - 11 = 1.
/// </summary>
public class QuanotraController : MonoBehaviour
{
    /// <summary>
    /// Delay step between card reveals: card i starts after ShowCardSpeed * i seconds. The
    /// follow-up step waits CardsList.Count * ShowCardSpeed + 0.7 s, e.g. 12 * 0.05 + 0.7 = 1.3 s.
    /// </summary>
    public float ShowCardSpeed = 0.05f;
    /// <summary>
    /// Duration of each card's move while dealing. Cards are dealt one after another, so 12 cards
    /// take about 12 * 0.07 = 0.84 s.
    /// </summary>
    public float PayCardSpeed = 0.07f;
    /// <summary>
    /// Duration of the tween that sends active cards to (0, 0, -500) in CleranCards.
    /// </summary>
    public float ClaerCardSpeed = 0.3f;
    /// <summary>
    /// Duration of the gather-to-origin tween in RecyclCards. WashCards is started 0.5 s after the
    /// tween begins, which is after it ends with the default value.
    /// </summary>
    public float RecyclCardSpeed = 0.4f;

    /// <summary>
    /// Set when a draw starts, and also when a resumed round has nothing left to draw. Cleared when
    /// a result has been shown. The activity-hall close handler reads it to choose between leaving
    /// at once and a countdown.
    /// </summary>
    private bool QuanotraIsPlaying = false;
    public bool getQuanotraIsPlaying { get { return QuanotraIsPlaying; } }

    /// <summary>
    /// Set when the activity hall closes during a draw, so that ShowCard leaves the seat instead of
    /// unlocking play again.
    /// </summary>
    private bool isActivityHallClose = false;

    /// <summary>
    /// Card slots. getNum maps a card object back to its index here from the digits in its name, so
    /// the names and the indices must agree.
    /// </summary>
    public Cardmove[] Cards;

    public ButtonEx NextExchangeBtn;
    public ButtonEx ExchangeBtn;
    public ButtonEx ShopBtn;
    public ButtonEx RestartBtn;
    public ButtonEx RecordBtn;
    public ButtonEx SpeedBtn;

    public Text PayNumText;
    public Text PayNum_Title;
    public Text VoucherText;
    public CanvasGroup MessageText;

    public GameObject Quanotra_ShopWindow;
    public Quanotra_Speed Quanotra_SpeedWindow;
    public Quanotra_Record Quanotra_Record;
    public BookWindows Introduction;
    public Quanotra_RestartMessage Quanotra_RestartMessageWindow;
    public Quanotra_speedAsk Quanotra_speedAskWindow;
    public Quanotra_CountDownToLeave Quanotra_CountDownToLeaveWindow;
    public LEDCounter m_LEDCounter;
    /// <summary>
    /// Snapshot prefab instance. OnEnable creates it only when it is absent, and OnDisable destroys
    /// it.
    /// </summary>
    private GameObject Temp_Quanotra_RenterTexture;
    private Quanotra_TextureController m_TextureController;
    private const string m_RenterTextureObj = "Quanotra_RenderTexture";

    /// <summary>
    /// Cached voucher count. UpdatePlayer_Voucher refreshes it, and it is compared with PayNum
    /// before each draw.
    /// </summary>
    private int Player_Voucher = 0;
    public int getPlayer_Voucher { get { return Player_Voucher; } }

    /// <summary>
    /// Always a power of two from 1 to 1024; UpdatePayNum sets it.
    /// </summary>
    private int PayNum; // 提領金額
    public int getPayNum { get { return PayNum; } }

    private bool isSpeedDraw = false; // 是否為快速提領側錄
    private bool isNeedPostDelayMarquee = false; // 跟主遊戲的側錄跑馬燈保持一致先以下注的時間差(0.35s)秒為準
    private bool isFirst;
    // <editor-fold desc="卡片資料">
    public Material CardBack; // 卡片背面
    /// <summary>
    /// Card back textures by hall: index 0 for HALL_GM and HALL_100, 1 to 4 for the 500 to 5000
    /// halls, and 5 for HALL_ACTIVITY.
    /// </summary>
    public Texture[] CardTexture; // 卡片背面

    public Quanotra_CardMask m_CardMask;
    /// <summary>
    /// Index in CardsList of the next card to deal. It is reset to 0 before and after dealing.
    /// </summary>
    private int payCardnum = 0;
    /// <summary>
    /// True once all cards are dealt, or a resumed round is finished, and a pick is expected.
    /// Cleared when a card is picked or when a draw or restart starts.
    /// </summary>
    private bool ChoseCard = false;
    public bool IsChoseCard { get { return ChoseCard; } }

    private bool CardClick = false; // 是否可點卡牌
    public bool IsCardCanClick { get { return CardClick; } set { CardClick = value; } }

    /// <summary>
    /// Card picked in the current round, or null before a pick. A picked card stays in CardsList,
    /// which is why the counts subtract one for it.
    /// </summary>
    private Cardmove TempCard;

    /// <summary>
    /// Not assigned for HALL_ACTIVITY, so there it keeps whatever value it had before.
    /// </summary>
    private int GameHallprice = 0; // 遊戲廳的價錢.
    public int getGameHallprice { get { return GameHallprice; } }

    private string GameHallType = string.Empty;
    public string getGameHallType { get { return GameHallType; } }

    /// <summary>
    /// Serial of the voucher item found by getPlayerVoucher. It is sent with every draw request and
    /// cleared on enable and disable, so the lookup starts over each time.
    /// </summary>
    private string VoucherSn = string.Empty; // 收費用憑證
    // 結果後端
    private List<QuanotraDrawResult> m_restOfItems; // 目前場面剩下的獎券(本輪剩下)
    private List<QuanotraDrawResult> m_drawItems; // 實際告知抽出的獎券項目
    /// <summary>
    /// Supplied through SetRestOfItems. RestOldStatus treats null or empty as a round with nothing
    /// left to draw.
    /// </summary>
    private List<QuanotraDrawResult> RestOfItems; // 進遊戲當下剩下的獎券(含重整)
    public List<QuanotraDrawResult> getdrawItems { get { return m_drawItems; } } // 取得實際告知抽出的獎券項目

    /// <summary>
    /// A zero or negative drawCount, or the activity hall, starts a fresh round. Any other count
    /// rebuilds the table to match the draws already made.
    /// </summary>
    public void SetRestOfItems(List<QuanotraDrawResult> items, int drawCount)
    {
        RestOfItems = items;
        //設定遊戲豐碩成功了還沒做任何換獎
        if (drawCount <= 0 || GameHallType == "HALL_ACTIVITY")
        {
            StartStatus();
        }
        else
        { // 抽完了但沒有下注返回鍵重載
            RestOldStatus(drawCount);
        }
    }

    // 設定大廳紀錄
    public void setHallRecordList(List<MarqueeTextContainer> list)
    {
        // A null or empty list leaves the record unchanged.
        if (list == null || list.Count == 0)
        {
            return;
        }
        Quanotra_Record.setHallContent(list, true);
    }

    /// <summary>
    /// Called on both enable and disable, so no popup stays open from one session to the next.
    /// </summary>
    private void closeAllWindow()
    {
        Quanotra_ShopWindow.gameObject.SetActive(false);
        Quanotra_SpeedWindow.gameObject.SetActive(false);
        Introduction.gameObject.SetActive(false);
        Quanotra_RestartMessageWindow.gameObject.SetActive(false);
        Quanotra_speedAskWindow.gameObject.SetActive(false);
        Quanotra_CountDownToLeaveWindow.gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        closeAllWindow();

        // The prefab is loaded by name through ResourceCenter and kept until OnDisable destroys
        // it.
        if (Temp_Quanotra_RenterTexture == null)
        {
            // 網頁快照
            Temp_Quanotra_RenterTexture = Instantiate(ResourceCenter.instance.getResource(m_RenterTextureObj, ".prefab", "Prefabs/UI/")) as GameObject;
            m_TextureController = Temp_Quanotra_RenterTexture.GetComponent<Quanotra_TextureController>();
        }

        // The snapshot camera stays off until RestOldStatus turns it on directly.
        m_TextureController.m_camera.enabled = false;

        //網頁快照

        this.isActivityHallClose = false;
        // AllStart copies User.instance.GameType into GameHallType, and every later step branches
        // on that value.
        this.AllStart();

        //空白鍵
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.Space] = () =>
        {

            // Each hotkey does nothing while the card mask is shown.
            if (m_CardMask.gameObject.activeSelf)
            {
                return;
            }
            // Space runs ExchangeClick when that button is interactable and visible. Otherwise it
            // runs RestartClick, but only when NextExchangeBtn is interactable and visible.
            if (ExchangeBtn.interactable && ExchangeBtn.gameObject.activeSelf)
            {
                ExchangeClick();
            }
            else if (NextExchangeBtn.interactable && NextExchangeBtn.gameObject.activeSelf)
            {
                RestartClick();
            }
        };

        //A
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyA] = () =>
        {
            if (m_CardMask.gameObject.activeSelf)
            {
                return;
            }
            // A runs SpeedClick when that button is interactable and visible. Otherwise it runs
            // NextExchangeClick when RestartBtn is interactable and visible.
            if (SpeedBtn.interactable && SpeedBtn.gameObject.activeSelf)
            {
                this.SpeedClick();
            }
            else if (RestartBtn.interactable && RestartBtn.gameObject.activeSelf)
            {
                NextExchangeClick();
            }
        };

        //B
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyB] = () =>
        {
            if (m_CardMask.gameObject.activeSelf)
            {
                return;
            }
            // ShopBtn is never interactable in the activity hall (see AllBtnStatus), so B does
            // nothing there.
            if (!ShopBtn.interactable)
            {
                return;
            }
            // B toggles the shop: it closes the shop when KeyB is the current hotkey user, and
            // opens it otherwise.
            if (HotKeyManager.NowUse == HotKeyManager.UseKey.KeyB)
            {
                Quanotra_ShopWindow.SetActive(false);
            }
            else
            {
                this.ShopClick();
            }
        };

        //I
        HotKeyManager.GameHotKey[HotKeyManager.HotKey.KeyI] = () =>
        {
            if (m_CardMask.gameObject.activeSelf)
            {
                return;
            }
            if (HotKeyManager.NowUse == HotKeyManager.UseKey.KeyI)
            {
                Introduction.EscPage();
            }
            else
            {
                this.IntroductionClick();
            }
        };
    }

    /// <summary>
    /// Undoes OnEnable. It closes the windows, clears the table and hotkeys, destroys the snapshot
    /// instance, forgets the voucher serial and the remaining items, and removes the hall-close
    /// listener.
    /// </summary>
    private void OnDisable()
    {
        closeAllWindow();
        // The cards are sent back toward (0, 0, -500), so the next enable starts from a cleared
        // table.
        CleranCards(); // 清除牌組

        HotKeyManager.ClearGameHotKey();

        Destroy(Temp_Quanotra_RenterTexture);
        Temp_Quanotra_RenterTexture = null;

        //網頁快照
        RestOfItems = null;
        VoucherSn = string.Empty;
        isActivityHallClose = false;
        // The LED counter is stopped only when OnTenTime returns false.
        if (!m_LEDCounter.OnTenTime())
        {
            m_LEDCounter.StopTenCounter();
        }

        // Matches the listener that AllStart adds only for HALL_ACTIVITY.
        if (GameHallType == "HALL_ACTIVITY")
        {
            //移除活動廳關閉的監聽
            MessageHandler.instance.RemoveBoradcastListener(MessageTypeID.S_QUANOTRA_BROADCAST_ACTIVITY_HALL_CLOSE);
        }
        //網頁快照
    }

    #region AllStart
    /// <summary>
    /// Resets round state and sets up the hall from User.instance.GameType: price, card back
    /// texture and, for the activity hall, a hidden restart button and a hall-close listener. An
    /// unknown hall type leaves the price and texture as they were. UpdatePayNum(0) gives a cost of
    /// 1, and UpdatePlayer_Voucher looks up the matching voucher.
    /// </summary>
    private void AllStart()
    {
        isFirst = true;
        VoucherSn = string.Empty;
        QuanotraIsPlaying = false; // 初始設定
        RestartBtn.interactable = false;
        MessageText.gameObject.SetActive(false);
        m_CardMask.gameObject.SetActive(false);

        //隱藏按鈕
        GameHallType = User.instance.GameType;
        ShopBtn.gameObject.SetActive(true);
        NextExchangeBtn.gameObject.SetActive(true);
        ExchangeBtn.gameObject.SetActive(true);
        SpeedBtn.gameObject.SetActive(true);
        RestartBtn.gameObject.SetActive(true);

        switch (GameHallType)
        {
            case "HALL_GM":
                GameHallprice = 500;
                CardBack.mainTexture = CardTexture[0];
                break;
            case "HALL_ACTIVITY":
                RestartBtn.gameObject.SetActive(false);
                CardBack.mainTexture = CardTexture[5];
                MessageHandler.instance.AddBoradcastListener(MessageTypeID.S_QUANOTRA_BROADCAST_ACTIVITY_HALL_CLOSE, Receive_S_QUANOTRA_BROADCAST_ACTIVITY_HALL_CLOSE);
                break;
            case "HALL_100":
                GameHallprice = 100;
                CardBack.mainTexture = CardTexture[0];
                break;
            case "HALL_500":
                GameHallprice = 500;
                CardBack.mainTexture = CardTexture[1];
                break;
            case "HALL_1000":
                GameHallprice = 1000;
                CardBack.mainTexture = CardTexture[2];
                break;
            case "HALL_2000":
                GameHallprice = 2000;
                CardBack.mainTexture = CardTexture[3];
                break;
            case "HALL_5000":
                GameHallprice = 5000;
                CardBack.mainTexture = CardTexture[4];
                break;
        }

        //拷貝&初始化牌的顯示
        UpdatePayNum(0);
        //更新獎券持有數量
        UpdatePlayer_Voucher();

        Quanotra_ShopWindow.SetActive(false);
        Introduction.gameObject.SetActive(false);
    }
    #endregion

    #region 設定遊戲豐碩成功了還沒做任何換獎
    /// <summary>
    /// Rebuilds the table after returning to a round in which drawCount draws were already made.
    /// The cards left are 12 - drawCount, or 12 - (drawCount - 1) when RestOfItems is null. For
    /// example, drawCount 3 with items gives 9 cards in slots 0 to 8 and a cost of 2^3 = 8.
    /// </summary>
    private void RestOldStatus(int drawCount)
    {
        AllBtnStatus(false);
        CardClick = false; // 不可點牌
        TempCard = null;
        // CardsList is rebuilt in slot order, so CardsList[i] is Cards[i]'s object.
        CardsList.Clear();

        // 需要顯示目前牌堆剩餘圖示
        int startpos = getStartPos(12 - (RestOfItems == null ? drawCount - 1 : drawCount));
        // Every card is switched on first. Cards past the remaining count are then switched off
        // again.
        for (int i = 0; i < Cards.Length; i++)
        {
            if (!Cards[i].gameObject.activeSelf)
            {
                Cards[i].gameObject.SetActive(true);
            }

            if (i < 12 - (RestOfItems == null ? drawCount - 1 : drawCount))
            {
                CardsList.Add(Cards[i].gameObject);
                Cards[i].gameObject.transform.localPosition = totalpos[startpos + i];
            }
            else
            {
                Cards[i].gameObject.SetActive(false);
            }
        }

        // Nothing is left to draw, so the round counts as finished. A blinking prompt is shown and
        // the Exchange and Speed buttons are hidden.
        if (RestOfItems == null || RestOfItems.Count == 0)
        { // 卡牌都抽完了
            // 抽卡完成後顯示抽卡介面
            QuanotraIsPlaying = true;
            isUpdateItem = false;
            ChoseCard = true;
            payCardnum = 0;

            MessageText.gameObject.SetActive(true);
            // The prompt fades out and in for five yoyo legs of 0.7 s each, then fades back to
            // full opacity.
            MessageText.DOFade(0.0f, 0.7f).SetLoops(5, LoopType.Yoyo).OnComplete(() =>
            {
                MessageText.DOFade(1.0f, 0.7f);
            });

            UpdatePayNum(12 - (TempCard == null ? CardsList.Count : CardsList.Count - 1));

            ExchangeBtn.gameObject.SetActive(false);
            SpeedBtn.gameObject.SetActive(false);
        }
        else
        {
            // 先秀出本局卡牌
            m_TextureController.m_camera.enabled = true;
            // Gives the snapshot the current table and the remaining items, with no picked card
            // and no drawn items.
            m_TextureController.setItemInfo(null, CardsList, null, RestOfItems);
            isUpdateItem = true;
            //檢查卡片數量
            if (CardsList.Count == 0)
            { // 全部沒有拿只能點超級換獎
                // With no cards left on the table, the buttons are enabled except NextExchange,
                // and no reveal follows.
                AllBtnStatus(true);
                NextExchangeBtn.interactable = false;
                return;
            }
            // The reveal is staggered by ShowCardSpeed per card, and getNum maps each object to
            // its index in Cards.
            for (int i = 0; i < CardsList.Count; i++)
            {
                Cards[getNum(CardsList[i])].show(ShowCardSpeed * i);
            }

            // Input is unlocked only after the last reveal plus 0.7 s.
            InvokeAction.InvokeCoroutine(this, () =>
            {
                CardClick = true; // 可點牌
                AllBtnStatus(true);
                if (GameHallType != "HALL_ACTIVITY")
                    SpeedBtn.gameObject.SetActive(false);
                ExchangeBtn.gameObject.SetActive(false);
            }, CardsList.Count * ShowCardSpeed + 0.7f);

            UpdatePayNum(12 - (TempCard == null ? CardsList.Count : CardsList.Count - 1));
        }
    }
    #endregion

    #region 遊戲開始時就直接刷新這樣才能顯示目前可重來的獎券
    /// <summary>
    /// Starts a fresh round. Every card is switched on, reset, flattened to y scale 0 and given its
    /// index through CardIn. The buttons stay disabled for 0.6 s.
    /// </summary>
    private void StartStatus(bool isAuto = false)
    {
        AllBtnStatus(false);
        CardClick = false; // 不可點牌
        TempCard = null;

        // 撥放背景音效
        AudioManager.instance.EffectSound_Play(140001, 0.8f, false, 0);

        ////透過DG做匯票
        for (int i = 0; i < Cards.Length; i++)
        {
            if (!Cards[i].gameObject.activeSelf)
            {
                Cards[i].gameObject.SetActive(true);
            }
            Cards[i].Reset();
            // Kills running tweens so that an earlier animation cannot move the card after the
            // reset.
            Cards[i].gameObject.transform.DOKill();
            Cards[i].IsPlaying = false;

            // 缩放
            Cards[i].gameObject.transform.localScale = new Vector3(95f, 0f, 95f);
            // 卡片归0
            Cards[i].gameObject.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);

            Cards[i].CardIn(i);
        }
        // A zero-length tween with a 0.6 s delay on this object works as the timer. It also sets
        // this object's local position to the origin.
        gameObject.transform.DOLocalMove(new Vector3(0, 0, 0), 0.0F, false).SetDelay(0.6F).OnComplete(() =>
        {
            AllBtnStatus(true);
            // Restart stays off at the start of a round, even though AllBtnStatus(true) has just
            // enabled it.
            RestartBtn.interactable = false;

            SpeedBtn.gameObject.SetActive(true);

            //停止背景音效
            AudioManager.instance.EffectSound_Stop(140001);
        });
    }
    #endregion

    #region 將牌回收叫牌
    /// <summary>
    /// Gathers every active card at the origin, flattened, over RecyclCardSpeed, then shuffles them
    /// 0.5 s later through WashCards. Inactive cards are skipped and stay out of the next deal.
    /// </summary>
    private void RecyclCards()
    {
        // 撥放背景音效
        AudioManager.instance.EffectSound_Play(140002, 0.8f, false, 0);

        AllBtnStatus(false);
        CardClick = false; // 不可點牌

        for (int i = 0; i < Cards.Length; i++)
        {
            if (!Cards[i].gameObject.activeSelf)
            {
                continue;
            }
            Cards[i].gameObject.transform.DOKill();
            Cards[i].IsPlaying = false;

            // 缩放
            Cards[i].gameObject.transform.DOScale(new Vector3(95f, 0f, 95f), RecyclCardSpeed);
            Cards[i].gameObject.transform.DOLocalMove(new Vector3(0, 0, 0), RecyclCardSpeed);
            // 卡片归0
            Cards[i].gameObject.transform.localRotation = new Quaternion(0f, 0f, 0f, 0f);
        }

        InvokeAction.InvokeCoroutine(this, () =>
        {
            WashCards();
        }, 0.5f);
    }
    #endregion

    #region 洗牌
    /// <summary>
    /// Item lists received while isUpdateItem is false, kept in arrival order until
    /// updatePlayerItem passes them on.
    /// </summary>
    List<List<SSimpleItem>> m_dataItemUpdate = new List<List<SSimpleItem>>();
    /// <summary>
    /// Cleared by ExchangeREQUEST and by RestOldStatus when nothing is left. Set again in
    /// RestOldStatus's other branch, in RESPONSE for speed draws, and in ShowCard.
    /// </summary>
    bool isUpdateItem = true;
    /// <summary>
    /// Rebuilds CardsList from the active cards in slot order and marks each one as still shuffling
    /// in CardsDic before calling WashCard. setStatus clears those flags, and the deal starts only
    /// when none is left set.
    /// </summary>
    private void WashCards()
    {
        CardsList.Clear();
        for (int i = 0; i < Cards.Length; i++)
        {
            if (!Cards[i].gameObject.activeSelf)
            {
                continue;
            }

            CardsList.Add(Cards[i].gameObject);
            if (CardsDic.ContainsKey(Cards[i].gameObject))
            {
                CardsDic[Cards[i].gameObject] = true;
            }
            else
            {
                CardsDic.Add(Cards[i].gameObject, true);
            }
            Cards[i].WashCard();
        }
    }

    /// <summary>
    /// Bag of unused indices into position_xy. getWashCardsPos draws from it without repeats until
    /// it is empty.
    /// </summary>
    List<int> num = new List<int>();

    /// <summary>
    /// Rough scatter targets for shuffling. num starts empty, so ResetWashCardsPos replaces this
    /// table before it is first read.
    /// </summary>
    int[,] position_xy =
        new int[8, 2]
        {
            { -300, -200 },
            { -300, 200 },
            { -300, 0 },
            { 0, 200 },
            { 0, -200 },
            { 300, 0 },
            { 300, -200 },
            { 300, 200 }
        };

    /// <summary>
    /// Deal slots. Slots 0 to 11 form a 4 by 3 grid at z 190, 0 and -190. Slots 12 to 19 are two
    /// rows of four at z 95 and -95. Slots 20 to 22 are a row of three set between the grid
    /// columns. getStartPos picks the first slot so that count cards fill consecutive slots.
    /// </summary>
    private Vector3[] totalpos =
        new Vector3[23]
        {
            new Vector3(-240, 0, 190),
            new Vector3(-90, 0, 190),
            new Vector3(60, 0, 190),
            new Vector3(210, 0, 190),
            new Vector3(-240, 0, 0),
            new Vector3(-90, 0, 0),
            new Vector3(60, 0, 0),
            new Vector3(210, 0, 0),
            new Vector3(-240, 0, -190),
            new Vector3(-90, 0, -190),
            new Vector3(60, 0, -190),
            new Vector3(210, 0, -190),
            new Vector3(-240, 0, 95),
            new Vector3(-90, 0, 95),
            new Vector3(60, 0, 95),
            new Vector3(210, 0, 95),
            new Vector3(-240, 0, -95),
            new Vector3(-90, 0, -95),
            new Vector3(60, 0, -95),
            new Vector3(210, 0, -95),
            new Vector3(-165, 0, 0),
            new Vector3(-15, 0, 0),
            new Vector3(135, 0, 0)
        };

    /// <summary>
    /// Returns one random scatter point as a 1 by 2 array and takes its index out of num. When all
    /// eight are used, the bag and the points are generated again, so eight calls in a row give
    /// eight different regions.
    /// </summary>
    public int[,] getWashCardsPos()
    {
        if (num.Count == 0)
        {
            ResetWashCardsPos();
        }

        int nu = UnityEngine.Random.Range(0, num.Count);

        int[,] u =
            new int[1, 2] { { position_xy[num[nu], 0], position_xy[num[nu], 1] } };

        num.RemoveAt(nu);

        return u;
    }

    /// <summary>
    /// Per card, true while it is still shuffling and false once setStatus has reported it. Entries
    /// last across rounds, and WashCards sets the active ones back to true.
    /// </summary>
    Dictionary<GameObject, bool> CardsDic = new Dictionary<GameObject, bool>();
    /// <summary>
    /// Cards in the current round, in deal order. It still holds the picked card until the next
    /// round.
    /// </summary>
    List<GameObject> CardsList = new List<GameObject>();

    /// <summary>
    /// Refills num with 0 to 7 and rolls a new random point inside each of eight regions around the
    /// centre.
    /// </summary>
    private void ResetWashCardsPos()
    {
        for (int i = 0; i < 8; i++)
        {
            num.Add(i);
        }

        position_xy = // 粗略位置
            new int[8, 2]
            {
                {UnityEngine.Random.Range(-100, -300), UnityEngine.Random.Range(-100, -200)},
                {UnityEngine.Random.Range(-100, -300), UnityEngine.Random.Range(100, 200)},
                {UnityEngine.Random.Range(-100, -300), UnityEngine.Random.Range(-100, 100)},
                {UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(100, 200)},
                {UnityEngine.Random.Range(-100, 100), UnityEngine.Random.Range(-100, -200)},
                {UnityEngine.Random.Range(100, 300), UnityEngine.Random.Range(-100, 100)},
                {UnityEngine.Random.Range(100, 300), UnityEngine.Random.Range(-100, -200)},
                {UnityEngine.Random.Range(100, 300), UnityEngine.Random.Range(100, 200)}
            };
    }

    // callback
    public void setStatus(GameObject obj)
    {
        // Records that obj has finished shuffling. An object not yet tracked is added as already
        // finished.
        if (CardsDic.ContainsKey(obj))
        {
            CardsDic[obj] = false;
        }
        else
        {
            CardsDic.Add(obj, false);
        }

        // Returns at the first card still marked true, so PayCard runs only on the report that
        // clears the last flag.
        foreach (KeyValuePair<GameObject, bool> kp in CardsDic)
        {
            if (kp.Value)
            {
                return;
            }
        }

        PayCard();
    }
    #endregion

    #region 設計遊戲開始當下的獎券位置
    /// <summary>
    /// Chooses the first deal slot from the card count. More than 8 uses the full grid from slot 0,
    /// 5 to 8 the two half rows from 12, 4 the middle row from 4, and 3 the offset row from 20.
    /// Anything lower starts at slot 5. For example, a count of 6 fills slots 12 to 17.
    /// </summary>
    private int getStartPos(int count)
    {
        int startpos = 0;
        if (count > 8)
        {
            startpos = 0;
        }
        else if (count > 4 && count <= 8)
        {
            startpos = 12;
        }
        else if (count > 3 && count <= 4)
        {
            startpos = 4;
        }
        else if (count > 2 && count <= 3)
        {
            startpos = 20;
        }
        else
        {
            startpos = 5;
        }
        return startpos;
    }
    #endregion

    #region 依照提領金額派卡牌
    /// <summary>
    /// Stacks all active cards at (210, 0, -190) over 0.5 s, then deals them one by one into their
    /// slots. With no cards it returns before dealing, so ChoseCard is not set.
    /// </summary>
    private void PayCard()
    {
        // 停止背景音效
        AudioManager.instance.EffectSound_Stop(140002);

        int startpos = 0;
        if (CardsList == null || CardsList.Count == 0)
        {
            return;
        }

        for (int i = 0; i < Cards.Length; i++)
        {
            if (!Cards[i].gameObject.activeSelf)
            {
                continue;
            }

            Cards[i].gameObject.transform.DOLocalMove(new Vector3(210f, 0, -190), 0.5f);
        }

        startpos = getStartPos(CardsList.Count);

        payCardnum = 0;
        // The deal waits 0.5 s so that the stacking tween finishes first.
        InvokeAction.InvokeCoroutine(this, () =>
        {
            _PayCard(startpos, true);

            // 撥放背景音效
            AudioManager.instance.EffectSound_Play(140003, 0.8f, false, 0);
        }, 0.5f);
    }

    /// <summary>
    /// Deals one card per call. Each move's OnComplete advances payCardnum and calls this method
    /// again, so only one card moves at a time. Once all cards are dealt, the round waits for a
    /// pick.
    /// </summary>
    private void _PayCard(int startpos, bool first = false)
    {
        if (payCardnum >= CardsList.Count)
        {
            ChoseCard = true;
            payCardnum = 0;
            MessageText.gameObject.SetActive(true);

            // 停止背景音效
            AudioManager.instance.EffectSound_Stop(140003);
        }
        else
        {
            // Card payCardnum goes to slot startpos + payCardnum. For example, 4 cards starting at
            // 4 fill slots 4 to 7.
            CardsList[payCardnum].transform.DOLocalMove(totalpos[startpos + payCardnum], PayCardSpeed).OnComplete(() =>
            {
                payCardnum++;
                _PayCard(startpos);
            });
        }
    }
    #endregion

    #region 清除牌組
    /// <summary>
    /// Sends every card toward (0, 0, -500), flattened. Inactive cards are switched on and placed
    /// there at once, active ones are tweened over ClaerCardSpeed, and all of them are Reset.
    /// </summary>
    private void CleranCards(bool isAuto = false)
    {
        for (int i = 0; i < Cards.Length; i++)
        {
            if (!Cards[i].gameObject.activeSelf)
            {
                Cards[i].gameObject.transform.localPosition = new Vector3(0, 0, -500); // 将牌回同一位置

                // 给缩放时心灵安慰
                Cards[i].gameObject.transform.localScale = new Vector3(95f, 0f, 95f);
                Cards[i].gameObject.SetActive(true);
                Cards[i].Reset();
            }
            else
            {
                Cards[i].gameObject.transform.DOKill();
                Cards[i].IsPlaying = false;
                // 给缩放时心灵安慰
                Cards[i].gameObject.transform.localScale = new Vector3(95f, 0f, 95f);
                Cards[i].Reset();
                //DG
                Cards[i].gameObject.transform.DOLocalMove(new Vector3(0, 0, -500), ClaerCardSpeed, false);
            }
        }
    }
    #endregion

    #region  卡片點擊切換狀態後的請求
    /// <summary>
    /// Handles a pick by storing obj as TempCard and asking the server to turn it over. The draw
    /// count includes this pick: 12 cards on the table gives 12 - 11 = 1, which also marks a new
    /// round. On a successful response the drawn and remaining items go to the snapshot and
    /// callBack runs. A null or failed response skips callBack.
    /// </summary>
    public void CardCilck(Cardmove obj, Action callBack)
    {
        TempCard = obj;
        ChoseCard = false;
        int count = 12 - (TempCard == null ? CardsList.Count : CardsList.Count - 1);
        bool isNewRound = count == 1 ? true : false;

        CQuanotraPlayerDrawRequest request = new CQuanotraPlayerDrawRequest();
        request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        request.setHalltype(GameHallType);
        request.setQuanotraVocherSn(VoucherSn);
        request.setFastDraw(false);
        request.setDrawCount(count);
        request.setNewRound(isNewRound);

        // The send is given TIMEOUT_RETURN_LOBBY and 20.0f as its timeout settings.
        MessageHandler.instance.send(MessageTypeID.C_QUANOTRA_TURN_OVER_VOUCHER_REQUEST, MessageTypeID.S_QUANOTRA_TURN_OVER_VOUCHER_RESPONSE, request, (o) =>
        {
            SQuanotraPlayerDrawResponse response = o as SQuanotraPlayerDrawResponse;

            // The waiting indicator is hidden before any check, so it is hidden even on a null or
            // failed response.
            UIManager.instance.SetWaitingUIshow(false);

            if (response == null)
            {
                return;
            }
            if (!MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg))
            {
                return;
            }
            m_restOfItems = response.getRestOfItems();
            m_drawItems = response.getDrawItems();

            m_TextureController.setItemInfo(obj, CardsList, m_drawItems, m_restOfItems);
            MessageText.gameObject.SetActive(false);

            if(callBack != null)
            {
                callBack();
            }
        }, null, true, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_RETURN_LOBBY, 20.0f);
    }
    #endregion

    #region 當拿完本局獎勵時秀剩餘卡片並讓玩家可操作
    /// <summary>
    /// Reveals the cards that were not picked. After the reveal it unlocks input and updates the
    /// cost, the items and the record. When no other card remains, it only enables the buttons
    /// except Restart and ends the draw. When other cards remain it compares each one with
    /// TempCard, so TempCard must be set.
    /// </summary>
    public void ShowCard()
    {
        isUpdateItem = true;
        // MARQUEEPOST is sent as soon as the result starts to show.
        MARQUEEPOST();
        if ((TempCard == null ? CardsList.Count : CardsList.Count - 1) == 0)
        {
            AllBtnStatus(true);
            RestartBtn.interactable = false;
            QuanotraIsPlaying = false;
            return;
        }

        for (int i = 0; i < CardsList.Count; i++)
        {
            if (CardsList[i] == TempCard.gameObject)
            {
                continue;
            }
            // Index i also counts the skipped picked card, so the delays keep their slot spacing.
            Cards[getNum(CardsList[i])].show(ShowCardSpeed * i);
        }

        InvokeAction.InvokeCoroutine(this, () =>
        {
            // A hall close that arrived during the draw is acted on here, after the reveal.
            if (isActivityHallClose)
            {
                UIManager.instance.GetUI<MainStageUI>().Quanotra_LeaveSeat();
            }
            else
            {
                CardClick = true; // 可點牌
                AllBtnStatus(true);
                ExchangeBtn.interactable = false;
                // Counts the cards taken so far this round. For example, 12 cards with one picked
                // gives 1, so the next draw costs 2.
                UpdatePayNum(12 - (CardsList.Count - 1));
                // isUpdateItem is already true here, so buffered item updates are passed on before
                // the voucher count is refreshed.
                updatePlayerItem();
                Quanotra_Record.setPlayerContent(m_drawItems);
                QuanotraIsPlaying = false;

                System.GC.Collect();
            }
        }, CardsList.Count * ShowCardSpeed + 0.7f);
    }
    #endregion

    #region 全按鈕狀態
    /// <summary>
    /// Sets every action button's interactable state together. In the activity hall the shop button
    /// stays disabled whatever isActive is.
    /// </summary>
    private void AllBtnStatus(bool isActive)
    {
        NextExchangeBtn.interactable = isActive;
        ExchangeBtn.interactable = isActive;

        if (GameHallType != "HALL_ACTIVITY")
            ShopBtn.interactable = isActive;
        else
            ShopBtn.interactable = false;
        RestartBtn.interactable = isActive;
        SpeedBtn.interactable = isActive;
    }
    #endregion

    #region 開始提領前的檢查獎券夠不夠
    /// <summary>
    /// Compares the cached voucher count with PayNum. On a shortfall it shows a message in the
    /// activity hall or a buy prompt elsewhere, and returns false.
    /// </summary>
    public bool IsVoucherEnough()
    {
        if (Player_Voucher < PayNum)
        {
            if (GameHallType == "HALL_ACTIVITY")
            {
                message(StringTable_AMFConfig.instance.GetString(6010045));
            }
            else
            {
                NotEnoughAndBuy();
            }
            return false;
        }

        return true;
    }
    #endregion

    #region 獎券更新
    /// <summary>
    /// Shows the count with thousands separators through the "N0" format.
    /// </summary>
    public void UpdatePlayer_Voucher()
    {
        Player_Voucher = getPlayerVoucher();
        VoucherText.text = Player_Voucher.ToString("N0");
    }
    /// <summary>
    /// Does the same refresh as UpdatePlayer_Voucher, but the label is set only after one yield.
    /// </summary>
    private System.Collections.IEnumerator checkPlayerVoucher()
    {
        yield return Player_Voucher = getPlayerVoucher();
        VoucherText.text = Player_Voucher.ToString("N0");
    }
    /// <summary>
    /// Maps the hall type to a voucher item id, with HALL_GM sharing the 500 voucher, and returns
    /// that item's count. A cached VoucherSn found in UnSortItemDic or SortItemDic is used first.
    /// Otherwise VoucherSn is cleared and the first matching item is searched for in UnSortItemDic,
    /// then in SortItemDic, and its serial is cached. With no match the result is 0 and VoucherSn
    /// stays empty.
    /// </summary>
    private int getPlayerVoucher()
    {
        int num = 0;
        string voucherId = string.Empty;
        switch (GameHallType)
        {
            case "HALL_GM":
                voucherId = "QUANOTRA_VOUCHER_500";
                break;
            case "HALL_ACTIVITY":
                voucherId = "QUANOTRA_VOUCHER_ACTIVITY";
                break;
            case "HALL_100":
                voucherId = "QUANOTRA_VOUCHER_100";
                break;
            case "HALL_500":
                voucherId = "QUANOTRA_VOUCHER_500";
                break;
            case "HALL_1000":
                voucherId = "QUANOTRA_VOUCHER_1000";
                break;
            case "HALL_2000":
                voucherId = "QUANOTRA_VOUCHER_2000";
                break;
            case "HALL_5000":
                voucherId = "QUANOTRA_VOUCHER_5000";
                break;
        }

        if (!string.IsNullOrEmpty(VoucherSn) && User.instance.userData.UnSortItemDic.ContainsKey(VoucherSn))
        {
            num = User.instance.userData.UnSortItemDic[VoucherSn].getCount();
        }
        else if (!string.IsNullOrEmpty(VoucherSn) && User.instance.userData.SortItemDic.ContainsKey(VoucherSn))
        {
            num = User.instance.userData.SortItemDic[VoucherSn].getCount();
        }
        else
        {
            VoucherSn = string.Empty;
            foreach (KeyValuePair<string, SSimpleItem> kp in User.instance.userData.UnSortItemDic)
            {
                if (kp.Value.itemId == voucherId)
                {
                    num = kp.Value.count;
                    VoucherSn = kp.Value.getSn();
                    break;
                }
            }

            // A match among the unsorted items ends the search, so SortItemDic is searched only
            // when none was found.
            if (!string.IsNullOrEmpty(VoucherSn))
            {
                return num;
            }

            foreach (KeyValuePair<string, SSimpleItem> kp in User.instance.userData.SortItemDic)
            {
                if (kp.Value.itemId == voucherId)
                {
                    num = kp.Value.count;
                    VoucherSn = kp.Value.getSn();
                    break;
                }
            }
        }

        return num;
    }
    #endregion

    #region 提領金額更新
    /// <summary>
    /// Sets the cost to 2^num with num capped at 10, so the cost runs 1, 2, 4 and so on up to 1024.
    /// For example, num 3 gives 8 and num 12 gives 1024. The activity hall always costs 1. A
    /// negative num gives a fraction that the int cast turns into 0. The title switches between two
    /// strings depending on whether the cost is above 1.
    /// </summary>
    private void UpdatePayNum(int num)
    {
        if (GameHallType == "HALL_ACTIVITY")
        {
            num = 0;
        }
        if (num >= 10)
        {
            num = 10;
        }
        PayNum = (int)Math.Pow(2, num);
        PayNumText.text = PayNum.ToString();
        if (PayNum > 1)
        {
            PayNum_Title.text = StringTable_AMFConfig.instance.GetString(6010029);
        }
        else
        {
            PayNum_Title.text = StringTable_AMFConfig.instance.GetString(6010028);
        }
    }
    #endregion

    #region 獲得卡片位置
    /// <summary>
    /// Joins every digit in the object's name and parses them, so a name whose only digits are 1
    /// and 1 gives 11. A name with no digits makes int.Parse throw.
    /// </summary>
    private int getNum(GameObject obj)
    {
        string num = Regex.Replace(obj.gameObject.name, "[^0-9]", "");
        int u = int.Parse(num);
        return u;
    }
    #endregion

    #region  訊息
    /// <summary>
    /// Shows msg in a system box with only an OK button.
    /// </summary>
    private void message(string msg)
    {
        MessageBoxUI msb = UIManager.instance.GetUI<MessageBoxUI>();
        msb.ShowSystemWindow(msg, MessageBoxType.BOX_OK, null, null, null, null);
    }

    #region 錢不夠的購買方式
    /// <summary>
    /// Shows a two-button prompt, and the callback passed to it opens the shop window.
    /// </summary>
    private void NotEnoughAndBuy()
    {
        MessageBoxUI msb = UIManager.instance.GetUI<MessageBoxUI>();
        msb.ShowCustomWindow(StringTable_AMFConfig.instance.GetString(6010046), MessageBoxType.BOX_Custom_2btn,
                             StringTable_AMFConfig.instance.GetString(6010030), StringTable_AMFConfig.instance.GetString(51020),
                             null, (object o) =>
                             {
                                 Quanotra_ShopWindow.SetActive(true); // 開啟購買介面
                             }, null, null, false);
    }
    #endregion
    #endregion

    #region 使用按鈕
    /// <summary>
    /// Starts a new round. After the voucher check it sends a normal draw request marked as a new
    /// round with a count of 1. It then locks input, hides Exchange (and Speed outside the activity
    /// hall), and gathers and reshuffles the cards. The request goes out before the animation
    /// starts, and RESPONSE handles its reply.
    /// </summary>
    public void ExchangeClick()
    {
        // 撥放背景音效
        AudioManager.instance.EffectSound_Play(140007, 0.8f, false, 0);

        if (!IsVoucherEnough()) return;
        QuanotraIsPlaying = true;
        isSpeedDraw = false;
        ChoseCard = false;
        CardClick = false; // 不可點牌

        ExchangeREQUEST(false, true);

        AllBtnStatus(false);
        if (GameHallType != "HALL_ACTIVITY")
            SpeedBtn.gameObject.SetActive(false);
        ExchangeBtn.gameObject.SetActive(false);

        RecyclCards();
    }
    /// <summary>
    /// Takes another draw in the same round after the voucher check. It runs directly when
    /// IsQuanotraRestartDontAsk is set, and otherwise only after the restart window confirms.
    /// </summary>
    public void NextExchangeClick()
    {
        // 撥放背景音效
        AudioManager.instance.EffectSound_Play(140007, 0.8f, false, 0);

        if (!IsVoucherEnough()) return;
        if (LoginConfig.IsQuanotraRestartDontAsk)
        {
            _NextExchange(null);
        }
        else
        {
            Quanotra_RestartMessageWindow.setCallBack(_NextExchange);
            Quanotra_RestartMessageWindow.gameObject.SetActive(true); // 本局再來訊息窗格
        }

    }
    public void ShopClick()
    {
        // 撥放背景音效
        AudioManager.instance.EffectSound_Play(140006, 0.8f, false, 0);

        Quanotra_ShopWindow.SetActive(true);
    }
    /// <summary>
    /// Asks the server for a new round; RESTART_RESPONSE rebuilds the table.
    /// </summary>
    public void RestartClick()
    {
        // 撥放背景音效
        AudioManager.instance.EffectSound_Play(140006, 0.8f, false, 0);
        RESTART_REQUEST(null);
    }
    /// <summary>
    /// Opens the speed-draw question window only when at least one voucher is held. Otherwise it
    /// shows the same shortfall message or buy prompt as IsVoucherEnough.
    /// </summary>
    public void SpeedClick()
    {
        // 撥放背景音效
        AudioManager.instance.EffectSound_Play(140006, 0.8f, false, 0);

        if (Player_Voucher <= 0)
        {
            if (GameHallType == "HALL_ACTIVITY")
            {
                message(StringTable_AMFConfig.instance.GetString(6010045));
            }
            else
            {
                NotEnoughAndBuy();
            }
        }
        else
        {
            Quanotra_speedAskWindow.gameObject.SetActive(true); // 速抽訊息窗格  
        }
    }
    public void IntroductionClick()
    {
        // 撥放背景音效
        AudioManager.instance.EffectSound_Play(140006, 0.8f, false, 0);

        Introduction.gameObject.SetActive(true); // 說明
    }
    #endregion

    #region 開始兌換發送request
    /// <summary>
    /// Sends a same-round draw for one more card than already taken: 12 cards with one picked gives
    /// 1 + 1 = 2. It then plays the picked card's exit and moves on. CardOut gets the first item of
    /// m_drawItems as it stands at the click, because RESPONSE stores this request's result later.
    /// </summary>
    private void _NextExchange(object obj)
    {
        Action NextExchange = () =>
        {
            // With one card left, that card is picked automatically through Click(false) instead
            // of dealing again. Otherwise the remaining cards are Reset and reshuffled 1 s later.
            if ((TempCard == null ? CardsList.Count : CardsList.Count - 1) == 1)
            {
                if (CardsList.Count == 1)
                {
                    ChoseCard = true;
                    TempCard = CardsList[0].GetComponent<Cardmove>();
                    CardsList.Clear();
                    CardsList.Add(TempCard.gameObject);
                    TempCard.Click(false);
                    AllBtnStatus(false);
                }
                else
                {
                    // Finds the one card that is not TempCard. Clearing CardsList down to that
                    // card also ends the loop.
                    for (int i = 0; i < CardsList.Count; i++)
                    {
                        if (CardsList[i] == TempCard.gameObject)
                        {
                            continue;
                        }

                        ChoseCard = true;
                        TempCard = CardsList[i].GetComponent<Cardmove>();
                        CardsList.Clear();
                        CardsList.Add(TempCard.gameObject);
                        TempCard.Click(false);
                        AllBtnStatus(false);
                    }
                }
            }
            else
            {
                for (int i = 0; i < CardsList.Count; i++)
                {
                    if (TempCard != null && CardsList[i] == TempCard.gameObject)
                    {
                        continue;
                    }

                    Cards[getNum(CardsList[i])].Reset();
                }
                InvokeAction.InvokeCoroutine(this, () =>
                {
                    RecyclCards();
                }, 1);
            }
        };

        QuanotraIsPlaying = true;
        ChoseCard = false;
        CardClick = false; // 不可點牌
        // Cards taken so far, plus the one about to be drawn.
        int drawCount = 1 + (12 - (TempCard == null ? CardsList.Count : CardsList.Count - 1));
        isSpeedDraw = false;

        AllBtnStatus(false);

        ExchangeREQUEST(false, false, drawCount);

        if (TempCard == null)
        {
            NextExchange();
        }
        else
        {
            TempCard.CardOut(() =>
            {
                NextExchange();
            }, m_drawItems[0].getItem());
        }
    }

    // 請求重新再來一局的協議
    private void RESTART_REQUEST(object obj)
    {
        // Carries only the seat and the hall; RESTART_RESPONSE handles the reply.
        CQuanotraPlayerDrawRequest request = new CQuanotraPlayerDrawRequest();
        request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        request.setHalltype(GameHallType);
        MessageHandler.instance.send(MessageTypeID.C_QUANOTRA_RESTART_NEW_ROUND_REQUEST, MessageTypeID.S_QUANOTRA_RESTART_NEW_ROUND_RESPONSE, request, RESTART_RESPONSE, null, true, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_RETURN_LOBBY, 20.0f);
    }

    /// <summary>
    /// Builds the shared draw request. isUpdateItem is cleared first, so item updates that arrive
    /// during the draw wait in m_dataItemUpdate.
    /// </summary>
    private void ExchangeREQUEST(bool isFast, bool isNewRound, int drawCount = 1)
    {
        isUpdateItem = false;

        // @param quanotraVoucherSn ●如果該道具是Band的道具，傳遞道具Sn，如果是積分則傳遞0
        // @param fastDraw 是否為速抽
        // @param drawCount（提領數量）

        CQuanotraPlayerDrawRequest request = new CQuanotraPlayerDrawRequest();
        request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        request.setHalltype(GameHallType);
        request.setQuanotraVocherSn(VoucherSn);
        request.setFastDraw(isFast);
        request.setDrawCount(drawCount);
        request.setNewRound(isNewRound);

        MessageHandler.instance.send(MessageTypeID.C_QUANOTRA_PLAYER_DRAW_REQUEST, MessageTypeID.S_QUANOTRA_PLAYER_DRAW_RESULT, request, RESPONSE, null, true, ModuleIDType.DYNAMIC, string.Empty, TimeoutState.TIMEOUT_RETURN_LOBBY, 20.0f);
    }

    /// <summary>
    /// Stores the drawn and remaining items. A speed draw ends here and fills the speed window,
    /// while a normal draw stays in progress until ShowCard. updatePlayerItem then flushes buffered
    /// items only if isUpdateItem is true, and it always refreshes the voucher count.
    /// </summary>
    private void RESPONSE(object obj)
    {
        SQuanotraPlayerDrawResponse response = obj as SQuanotraPlayerDrawResponse;

        UIManager.instance.SetWaitingUIshow(false);

        if (response == null)
        {
            return;
        }
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(response.getErrorCode().ToString(), MessageBoxPos.Msg))
        {
            return;
        }

        m_restOfItems = response.getRestOfItems();
        m_drawItems = response.getDrawItems();

        if (isSpeedDraw)
        {
            QuanotraIsPlaying = false;
            isUpdateItem = true;
            Quanotra_SpeedWindow.setContent();
        }

        updatePlayerItem();
    }

    /// <summary>
    /// Expects an int error code. On success it resets the cost and locks input. When a card was
    /// picked and has a drawn item, its exit plays first. The table is then cleared, and 1 s later
    /// a fresh round starts with Speed and Exchange shown again.
    /// </summary>
    private void RESTART_RESPONSE(object obj)
    {
        int errorcode = (int)obj;
        if (!MessageErrorCodeManager.instance.CheckReturnSucess(errorcode.ToString(), MessageBoxPos.Msg))
        {
            return;
        }

        Action Restart = () =>
        {
            isFirst = true;
            CleranCards(); // 清除牌組

            InvokeAction.InvokeCoroutine(this, () =>
            {
                StartStatus();
                SpeedBtn.gameObject.SetActive(true);
                ExchangeBtn.gameObject.SetActive(true);
            }, 1);
        };

        ChoseCard = false;
        CardClick = false;
        UpdatePayNum(0);
        AllBtnStatus(false);

        if (TempCard == null)
        {
            Restart();
        }
        else if (m_drawItems[0].getItem() == null)
        {
            Restart();
        }
        else
        {
            TempCard.CardOut(() =>
            {
                Restart();
            }, m_drawItems[0].getItem());
        }
    }
    
    //接收到活動廳廣播
    private void Receive_S_QUANOTRA_BROADCAST_ACTIVITY_HALL_CLOSE(object obj)
    {
        // During a draw it marks the close, locks input and starts the LED counter at 30 with a
        // callback that leaves the seat; ShowCard also leaves once its reveal ends. With no draw
        // running it leaves the seat at once.
        if (QuanotraIsPlaying)
        {
            isActivityHallClose = true;
            AllBtnStatus(false);
            Quanotra_CountDownToLeaveWindow.gameObject.SetActive(true);
            m_LEDCounter.StartTenCounter(30);
            m_LEDCounter.setCallBack(() =>
            {
                UIManager.instance.GetUI<MainStageUI>().Quanotra_LeaveSeat();
                m_LEDCounter.StopTenCounter();
            });
            return;
        }
        else
        {
            AllBtnStatus(false);
            UIManager.instance.GetUI<MainStageUI>().Quanotra_LeaveSeat();
        }
    }
    #endregion

    #region 側錄

    #region 跑馬燈

    /// <summary>
    /// Sends the hall and the seat with no response handler.
    /// </summary>
    public void MARQUEEPOST()
    {
        SlotBasicGameMessageRequest request = new SlotBasicGameMessageRequest();
        request.setHalltype(GameHallType);
        request.setSeatid(User.instance.seatData.CurrentSeatData.getSeatId());
        MessageHandler.instance.send(MessageTypeID.C_SLOT_MARQUEEPOST, request, null);
    }
    #endregion

    #region 獎項更新
    /// <summary>
    /// Entry point for item updates. While isUpdateItem is true they go straight to the main stage;
    /// otherwise they are buffered until the draw result is shown.
    /// </summary>
    public void UpdatePlayerItem(List<SSimpleItem> itemlist)
    {
        if (isUpdateItem)
        {
            ((MainStage)StageManager.instance.getStageByType(StageType.STAGE_MAIN)).UpdatePlayerItem(itemlist);
        }
        else
        {
            m_dataItemUpdate.Add(itemlist);
        }
    }

    /// <summary>
    /// Runs after every draw response and after ShowCard's reveal, and refreshes the voucher count
    /// even when nothing is flushed.
    /// </summary>
    private void updatePlayerItem()
    {
        // Once the result has been shown, the buffered lists are passed on in order and cleared.
        if (isUpdateItem && m_dataItemUpdate.Count > 0)
        {
            MainStage mainStage = (MainStage)StageManager.instance.getStageByType(StageType.STAGE_MAIN);
            for (int i = 0; i < m_dataItemUpdate.Count; i++)
            {
                mainStage.UpdatePlayerItem(m_dataItemUpdate[i]);
            }
            m_dataItemUpdate.Clear();
        }
        UpdatePlayer_Voucher();
    }
    #endregion
    #endregion

    #region 速抽

    /// <summary>
    /// Starts a speed draw of count cards as a new round. The speed window opens at once, and
    /// RESPONSE fills it when the result arrives.
    /// </summary>
    public void setSpeedCount(int count)
    {
        int speedCount = count;
        QuanotraIsPlaying = true;

        isSpeedDraw = true;
        Quanotra_SpeedWindow.gameObject.SetActive(true);

        ExchangeREQUEST(true, true, speedCount); // 速抽
    }

    #endregion

    #region 全螢幕機子的轉換鏡頭處理
    /// <summary>
    /// Calls OpenCamera on the texture controller created in OnEnable.
    /// </summary>
    public void FullSenceChange()
    {
        m_TextureController.OpenCamera();
    }
    #endregion

    #region 更新紀錄陳列
    
    #region 速蠆更新記綠
    /// <summary>
    /// Shows the last drawn items in the player record, as ShowCard does after a normal draw.
    /// </summary>
    public void SpeedExchangeUpdateRecord()
    {
        Quanotra_Record.setPlayerContent(m_drawItems);
    }
    #endregion

    #endregion
}
