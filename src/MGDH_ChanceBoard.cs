/*
 * Runs a chance round on ten face-down tiles. Reset builds the tiles and the pool of selectable
 * indexes. SetFetchMoonTileIDList and then SetHuInfo load the IDs to reveal and the winning click.
 * WaitingPlayer drives up to three picks, taken from clicks recorded by OnTileClick or chosen at
 * random, and passes each to ProcessTileClick, which assigns and reveals an ID. After three picks
 * or a win, ShowRemainTile reveals the rest.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Linq;

public class MGDH_ChanceBoard : MonoBehaviour
{
    //
    // Public
    //

    public MGDH_Controller main;

    public RectTransform tileSetPos;

    public Text shinTextInst;

    public Text kerTextInst;

    public bool isHu;

    public bool isGrandSlam;

    public int huTileID = -1;

    //
    // Private
    //

    const int MAX_CLICK_COUNT = 3;

    GameObject m_GlowBG1;

    GameObject m_GlowBG2;

    /// <summary>
    /// Horizontal spacing: tile i sits at x = i * 93, so the tenth tile (i = 9) is at 837.
    /// </summary>
    int tileWidth = 93;

    /// <summary>
    /// Tiles opened this round; reaching MAX_CLICK_COUNT ends picking and blocks OnTileClick.
    /// </summary>
    int clickCount;

    int clickIndex = -1;

    List<int> remainIndex = new List<int>();

    List<GameObject> tiles = new List<GameObject>();

    List<TileData> clickedTiles = new List<TileData>();

    bool isClicked;

    bool isEnd;

    /// <summary>
    /// IDs still to reveal, kept reversed so PopOut from the end returns them in the given order.
    /// </summary>
    List<int> fetchMoonList;

    int hupaiType;

    int huID;

    /// <summary>
    /// Zero-based click that gets the winning tile, or -1, which clickCount never equals.
    /// </summary>
    int huClickOrder;

    void Start()
    {
        m_GlowBG1 = transform.Find("NumberPos/GlowBG1").gameObject;
        m_GlowBG2 = transform.Find("NumberPos/GlowBG2").gameObject;
    }

    /// <summary>
    /// 設定當次撈月索引陣列
    /// </summary>
    /// <param name="input"></param>
    public void SetFetchMoonTileIDList(List<int> input)
    {
        fetchMoonList = new List<int>(input);
        // Input [5, 8, 2] is stored as [2, 8, 5] and popped as 5, 8, 2.
        fetchMoonList.Reverse();
    }

    /// <summary>
    /// 清理當次胡牌資料
    /// </summary>
    public void SetHuInfo(int hupaiTypeIn, int huIDIn, int huClickOrderIn)
    {
        hupaiType = hupaiTypeIn;
        huID = -1;
        huClickOrder = -1;
        // Only types 1 and 3 fix a tile at a given click; type 2 is decided after the third tile.
        // fetchMoonList must already be set, or Remove is called on null.
        if (hupaiType == 1 || hupaiType == 3)
        {
            huID = huIDIn;
            huClickOrder = huClickOrderIn;
            fetchMoonList.Remove(huID); // 因為胡牌會馬上換成huID的牌面(撈月三個牌都是相同牌面，簡化UI)，所以原本去檔撈取的撈月牌列表要移除一次該牌ID
        }
    }

    /// <summary>
    /// 初始化機會區
    /// </summary>
    public void Reset()
    {
        // 初始化機會盤資訊
        clickCount = 0;
        isHu = false;
        isEnd = false;

        // 設定下注金額和下注加輪
        if (main.InitInfo.isDaManGuan)
        {
            shinTextInst.text = main.InitInfo.DaManGuanMoney.ToString();
            kerTextInst.text = main.InitInfo.DaManGuanMoney.ToString();
        }
        else
        {    
            shinTextInst.text = main.InitInfo.BetMoney.ToString();
            kerTextInst.text = main.InitInfo.BetMoney.ToString();
        }

        // 創建十個牌面
        foreach (GameObject tile in tiles)
        {
            // Old tiles are destroyed first so repeated resets don't stack objects or listeners.
            Destroy(tile);
        }
        tiles.Clear();
        clickedTiles.Clear();
        for (int i = 0; i < 10; i++)
        {
            GameObject inst = main.CreateDisplayTile(tileSetPos, 0, i * tileWidth, 0, i, true, true);
            TileData data = inst.GetComponent<TileData>();
            data.Show(false);
            EventTriggerListener.Get(data.buttonObj).onDown += OnTileClick;
            ButtonEffectSoundListener.SetButtonSound(data.buttonObj, EffectSound.UI_Confirm, EffectSound.None);
            tiles.Add(inst);
        }

        // 初始化玩家可選索引
        remainIndex.Clear();
        for (int i = 0; i < 10; i++)
        {
            remainIndex.Add(i);
        }
    }

    /// <summary>
    /// 顯示或隱藏當前機會區
    /// </summary>
    /// <param name="enable"></param>
    public void Show(bool enable)
    {
        if (enable)
        {
            var cg = gameObject.GetComponent<CanvasGroup>();
            // Showing fades the CanvasGroup in and slides to x = 0 in half a second; hiding fades
            // out and slides to x = 1280.
            DOTween.To(() => cg.alpha, x => cg.alpha = x, 1, .5f);
            var tween = transform.DOLocalMoveX(0, .5f);
            tween.SetEase(Ease.OutBack);
        }
        else
        {
            var cg = gameObject.GetComponent<CanvasGroup>();
            DOTween.To(() => cg.alpha, x => cg.alpha = x, 0, .5f);
            var tween = transform.DOLocalMoveX(1280, .5f);
            tween.SetEase(Ease.InBack);
        }
    }

    /// <summary>
    /// 探測玩家回應
    /// </summary>
    /// <returns></returns>
    public IEnumerator WaitingPlayer()
    {
        AudioManager.instance.BGM_Change(BGM.BGM_Moon_List, 0.8f, true);
        // The automatic branch below advances this same i, so timing out on the second pick (i =
        // 1) makes two random picks, then ends.
        for (int i = 0; i < 3; i++)
        {
            main.counterInst.StartCounter(main.config.maxhaiDiWaitTime);
            isClicked = false;
            if (main.IsAutoPlay)
                yield return new WaitForSeconds(1.5f);
            while (isClicked == false && main.counterInst.OnTime() == false && main.IsAutoPlay == false && isGrandSlam == false)
                yield return null;
            main.counterInst.Stop();

            if (isGrandSlam) break;
            // Auto play also lands here after its 1.5 second pause, since no click was recorded.
            if (isClicked == false) // 逾時隨機取磨，面牌全開開始前進
            {
                while (i < 3)
                {
                    // Removing the drawn index keeps later picks distinct.
                    int rad = UnityEngine.Random.Range(0, remainIndex.Count - 1);
                    clickIndex = remainIndex[rad];
                    remainIndex.Remove(clickIndex);
                    ProcessTileClick(tiles[clickIndex]);
                    // A win stops automatic picking; otherwise picks are one second apart.
                    if (isHu || isGrandSlam)
                        break;
                    yield return new WaitForSeconds(1.0f);
                    i++;
                }
                break;
            }

            // 點到有效牌面
            remainIndex.Remove(clickIndex);//去除該索引
            ProcessTileClick(tiles[clickIndex]);//生成牌面
            if (isHu == true)//胡牌
            {
                if (hupaiType == 2)
                    AudioManager.instance.EffectSound_Play(EffectSound.Play_Drawn_03, false, 0f, 0.8f);
                else if (hupaiType == 3)
                    AudioManager.instance.EffectSound_Play(EffectSound.Vo_Win_C, false, 0f, 0.8f);
                break;
            }
        }
    }

    /// <summary>
    /// 顯示海底撈月金光特效
    /// </summary>
    /// <param name="isSequence">撈月是否為順撈</param>
    public void ShowHaiDiGlowBG(bool isSequence)
    {
        // Only activates a glow; neither is turned off here.
        if (isSequence)
            m_GlowBG1.SetActive(true);
        else
            m_GlowBG2.SetActive(true);
    }

    /// <summary>
    /// 玩家點擊對應牌面按鈕
    /// </summary>
    /// <param name="go"></param>
    void OnTileClick(GameObject go)
    {
        // After three picks, or a win forcing clickCount to three, clicks are ignored.
        if (clickCount == 3) return;//点击了三次，但是未收到胡牌，会没法玩
        // The listener passes the button object; its parent holds TileData.
        if (!remainIndex.Contains(go.transform.parent.GetComponent<TileData>().index)) return;
        isClicked = true;
        clickIndex = go.transform.parent.GetComponent<TileData>().index;
    }

    /// <summary>
    /// 取列表第一個ID採用並刪除
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    int PopOut(List<int> input)
    {
        // Takes from the end; an empty list throws.
        int output = input[input.Count - 1];
        input.RemoveAt(input.Count - 1);
        return output;
    }

    /// <summary>
    /// 開啟牌面
    /// </summary>
    /// <param name="go"></param>
    void ProcessTileClick(GameObject go)
    {

        TileData data = go.GetComponent<TileData>();

        data.CurState = TileData.TileState.NORMAL;

        clickedTiles.Add(data);

        // 更新牌面ID和胡牌效果
        if (clickCount == huClickOrder)
        {
            if (hupaiType == 1)
            {
                data.TileID = huID;
                huTileID = huID; // 統計輸贏時判斷該次點到為贏牌
                isHu = true;
            }
            else if (hupaiType == 3)
            {
                data.TileID = huID;
                isGrandSlam = true;
            }
        }
        else
            data.TileID = PopOut(fetchMoonList);

        // 顯示牌面
        data.Show(true);

        // 顯示胡牌牌面特效
        if (isHu == true || isGrandSlam == true)
        {
            data.ShowGlow(true);
            // Jumping to the limit ends the round and triggers the reveal below.
            clickCount = MAX_CLICK_COUNT;
        }
        else
            clickCount++;

        // 前往探測機台回應(未胡牌)
        if (clickCount == MAX_CLICK_COUNT)
        {
            TimerManager.instance.addEvent(.1f, ShowRemainTile);

            // Type 2 becomes a win only once the third tile is open.
            if (hupaiType == 2)
                isHu = true;
        }

        // The ID must be a valid index into mahjongSound.
        AudioManager.instance.EffectSound_Play(MGDH_Utility.mahjongSound[data.TileID]);
    }

    /// <summary>
    /// 顯示剩餘牌面
    /// </summary>
    /// <param name="obj"></param>
    void ShowRemainTile(object obj)
    {
        // 顯示剩餘牌面
        foreach (int o in remainIndex)
        {
            TileData tmpTile = tiles[o].GetComponent<TileData>();
            // Reshuffling before each pop gives leftover tiles their IDs in random order.
            fetchMoonList.Shuffle();
            tmpTile.TileID = PopOut(fetchMoonList);
            tmpTile.Show(true);
            tmpTile.CurState = TileData.TileState.NORMAL;
        }

        // 暗牌變亮
        foreach (TileData o in clickedTiles)
        {
            // Opened tiles are tinted; for type 2 each also glows.
            o.SetColor(1, 1, 0.5f);

            if (hupaiType == 2)
                o.ShowGlow(true);
        }
    }
}
